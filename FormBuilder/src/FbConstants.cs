/*
 * Defines the form builder's shared constants: dialog button identifiers, Edit and File menu item
 * positions, theme browser image size, web addresses, account validation results, publish and
 * export actions with error and warning flags, and edition codes. The class holds only constants,
 * so it keeps no state and needs no setup.
 */
using System.Windows.Forms;
using CoreWrapper;
using CoreWrapper.Model;
using CoreWrapper.XmlSandBox;

namespace FormBuilder
{
   internal static class FbConstants
   {

      /// <summary>
      /// Button identifiers run from 1 to 10 and each is distinct, so a single uint tells them
      /// apart.
      /// </summary>
      public const uint DO_NOT_SAVE_BUTTON = 1;
      public const uint CANCEL_BUTTON = 2;
      public const uint SAVE_BUTTON = 3;
      public const uint DO_NOT_UNDO_BUTTON = 4;
      public const uint UNDO_BUTTON = 5;
      public const uint PREVIEW_BUTTON = 6;
      public const uint SHOW_SETTINGS_BUTTON = 7;
      public const uint SELECT_EXPORT_DIR_BUTTON = 8;
      public const uint REVERT_TO_SAVED_BUTTON = 9;
      public const uint CHOOSE_THEME = 10;

      // EDIT Menu item indexes
      public const int EDIT_MENU_ITEM_UNDO_INDEX = 0;
      public const int EDIT_MENU_ITEM_REDO_INDEX = 1;
      /// <summary>
      /// Index 2 is left unnamed, so Cut sits at 3 rather than directly after Redo.
      /// </summary>
      public const int EDIT_MENU_ITEM_CUT_INDEX = 3;
      public const int EDIT_MENU_ITEM_COPY_INDEX = 4;
      public const int EDIT_MENU_ITEM_PASTE_INDEX = 5;
      public const int EDIT_MENU_ITEM_DELETE_INDEX = 6;

      // FILE Menu item indexes
      public const int FILE_MENU_ITEM_OPEN_RECENT_INDEX = 4;
      /// <summary>
      /// Only File menu positions 4 and 8 to 10 are named; the items between have no constant here.
      /// </summary>
      public const int FILE_MENU_ITEM_SAVE_INDEX = 8;
      public const int FILE_MENU_ITEM_SAVE_AS_INDEX = 9;
      public const int FILE_MENU_ITEM_REVERT_TO_SAVED_INDEX = 10;

      // Images size
      public const int THEME_BROWSER_IMAGE_WIDTH = 8;
      public const int THEME_BROWSER_IMAGE_HEIGHT = 7;

      // sDrive
      public const string BRIMETIX_SDRIVE_ACCOUNT_PATH = "https://www.vendor.example/store/specials/mailer/";
      public const string BRIMETIX_SDRIVE_DASHBOARD_PATH = "http://www.vendor.example/sdrive/dashboard/forms/";
      public const string BRIMETIX_SDRIVE_ALERT_MESSAGE_ACTION_PUBLISH_TEXT = "Continue...";

      // ===========================
      // Account Validation status
      // ===========================

      public const int ACCOUNT_VALIDATION_SUCCESS = 0;
      /// <summary>
      /// Zero means success and each failure is a distinct negative code, so any result below zero
      /// is a failed validation.
      /// </summary>
      public const int NO_FORMS_AVAILABLES = -1;
      public const int WRONG_ACCOUNT_INFO = -2;
      public const int CONNECTION_TIME_OUT = -3;

      // ====================================
      // Publishing / Export flags settings
      // ====================================
      public const uint ACTION_EXPORT = 0;
      /// <summary>
      /// The action codes 0 and 1 are plain values, not bit flags like the masks below.
      /// </summary>
      public const uint ACTION_PUBLISH = 1;

      /// <summary>
      /// Error flags use bits 0 to 3 and warnings use bits 4 to 6, so they can be OR-ed into one
      /// mask. For example, a missing slug plus a MySQL warning gives 1 | 16 = 17.
      /// </summary>
      public const uint ERROR_NO_SLUG_SELECTED = 1 << 0;
      public const uint ERROR_NOTIFICACION_INCOMPLETE = 1 << 1;
      public const uint ERROR_AUTORESPONSE_INCOMPLETE = 1 << 2;
      public const uint ERROR_MYSQL_INCOMPLETE = 1 << 3;

      /// <summary>
      /// With 17, masking by 0x0F leaves 1 (the error part) and masking by 0x70 leaves 16 (the
      /// warning part).
      /// </summary>
      public const uint WARNING_MYSQL_SELECTED = 1 << 4;
      public const uint WARNING_SAVE_TO_FILE_SELECTED = 1 << 5;
      public const uint WARNING_NO_SETTINGS_PRESENT = 1 << 6;

      // FB Versions

      public const int FULL_VERSION = 0;
      public const int LITE_VERSION = 1;

      // MailChimp Account
      public const string MAILCHIMP_FREE_ACCOUNT_PATH = "https://mailchimp.com/signup/";
      public const string MAILCHIMP_CC_ACCOUNT_PATH  = "https://mailchimp.com/signup/?pid=vendorsoftware&source=website";
      public const string MAILCHIMP_HELP = "https://www.vendor.example/help/articles/930/";
      public const string DATA_HELP = "https://www.vendor.example/help/articles/1046/";
   }
}
