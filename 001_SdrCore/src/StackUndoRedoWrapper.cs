using System;
using System.Runtime.InteropServices;

/// <summary>
/// Owns a native undo/redo stack. Release and Dispose free it once and null the pointer, so later
/// calls do nothing.
/// </summary>
public class StackUndoRedoWrapper : IDisposable
{
	private unsafe StackUndoRedo *_stack;

	public unsafe StackUndoRedoWrapper()
	{
		// The finally deletes this 100-byte block only if aqx throws. A null allocation just
		// leaves _stack null.
		StackUndoRedo *temp = (StackUndoRedo *)Module1.@new(100u);
		bool result = false;
		try
		{
			if (temp != null)
			{
				_stack = Module1.aqx(temp);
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
		StackUndoRedo *obj = _stack;
		if (obj != null)
		{
			StackUndoRedo *value = obj;
			Module1.aqz(value);
			Module1.delete((void *)value);
			_stack = null;
		}
	}

	public unsafe void Release()
	{
		StackUndoRedo *obj = _stack;
		if (obj != null)
		{
			StackUndoRedo *value = obj;
			Module1.aqz(value);
			Module1.delete((void *)value);
			_stack = null;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool isThereUndo()
	{
		return Module1.bep(_stack);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool isThereRedo()
	{
		return Module1.beq(_stack);
	}

	protected unsafe virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool managed)
	{
		if (managed)
		{
			StackUndoRedo *obj = _stack;
			if (obj != null)
			{
				StackUndoRedo *value = obj;
				Module1.aqz(value);
				Module1.delete((void *)value);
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
