/*
 * Owns a native StackUndoRedo that the constructor allocates and constructs, and reports whether
 * that stack holds undo or redo steps. Release, Dispose(true) and DestroyNative each destroy and
 * then delete the stack and set _stack to null, so after any one of them the others do nothing.
 */
using System;
using System.Runtime.InteropServices;

public class StackUndoRedoWrapper : IDisposable
{
	private unsafe StackUndoRedo *_stack;

	public unsafe StackUndoRedoWrapper()
	{
		// The finally deletes this 100-byte block only if createStackUndoRedo throws. A null allocation just
		// leaves _stack null.
		StackUndoRedo *temp = (StackUndoRedo *)Module1.@new(100u);
		bool result = false;
		try
		{
			if (temp != null)
			{
				// The raw block is handed to createStackUndoRedo, and its return value, not temp,
				// becomes the pointer that is later destroyed and deleted.
				_stack = Module1.createStackUndoRedo(temp);
				result = true;
			}
			else
			{
				_stack = null;
				result = true;
			}
		}
		finally
		{
			if (!result)
			{
				Module1.delete((void *)temp);
			}
		}
	}

	private unsafe void DestroyNative()
	{
		if (_stack != null)
		{
			Module1.destroyStackUndoRedo(_stack);
			Module1.delete(_stack);
			_stack = null;
		}
	}

	public unsafe void Release()
	{
		// Lets a caller free the stack early; a later Dispose then sees null and skips the native
		// calls.
		if (_stack != null)
		{
			Module1.destroyStackUndoRedo(_stack);
			Module1.delete(_stack);
			_stack = null;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool isThereUndo()
	{
		return Module1.isThereUndo(_stack);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool isThereRedo()
	{
		return Module1.isThereRedo(_stack);
	}

	protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool managed)
	{
		// With false the stack is left as it is, so it is freed only by an explicit release.
		if (managed)
		{
			if (_stack != null)
			{
				Module1.destroyStackUndoRedo(_stack);
				Module1.delete(_stack);
				_stack = null;
			}
		}
	}

	public void Dispose()
	{
		Dispose(managed: true);
		GC.SuppressFinalize(this);
	}
}
