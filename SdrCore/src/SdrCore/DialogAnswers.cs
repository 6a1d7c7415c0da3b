namespace SdrCore
{
	// The dialogs' answers, as they report them through FormMain.setLastResponseValue:
	// 1 is the left button, 2 the middle one (also the answer when a dialog is closed), 3 the right.

	public enum OpenCloseWinMessage
	{
		WIN_OK = 1,
		WIN_CANCEL = 2,
		WIN_SAVE = 3,
		WIN_REVERT = 3,
	}

	public enum ThemeStatusWrapper
	{
		THEME_NEW_PROJECT = 1,
		THEME_CANCEL = 2,
		THEME_USE_DEFAULT = 3,
	}

	public enum RevertUndoMsg
	{
		RUM_CANCEL = 2,
		RUM_CONTINUE = 3,
	}

	public enum PreviewCancelMessage
	{
		PCM_CANCEL = 2,
		PCM_OK = 3,
	}

	public enum ExportAlredySaveMessage
	{
		ESM_CANCEL = 2,
		ESM_PROCEED = 3,
	}

	public enum ErrorsAndWarningMessage
	{
		EWM_EXPORT_SKIP = 1,
		EWM_CANCEL = 2,
		EWM_CONTINUE = 3,
	}
}
