/*
 * Keeps two stacks of UndoRedo steps. AddUndoRedo records a snapshot before an edit, and
 * DoUndoRedo moves one step between the stacks. It pops a step, snapshots the main window's
 * present state of the same object into a new step on the opposite stack, and returns the popped
 * step for the caller to apply.
 */
namespace RetainMaster
{
    using System.Collections.Generic;

    public class UndoRedoStack
    {
        private Stack<UndoRedo> undoStack;
        private Stack<UndoRedo> redoStack;

        public UndoRedoStack()
        {
            this.undoStack = new Stack<UndoRedo>();
            this.redoStack = new Stack<UndoRedo>();
        }

        public bool CanUndo()
        {
            return this.undoStack.Count > 0;
        }

        public bool CanRedo()
        {
            return this.redoStack.Count > 0;
        }

        /// <summary>
        /// Takes addEditDelete before listIndex, the reverse of SetUndoRedo; the call below maps
        /// them across.
        /// </summary>
        public void AddUndoRedo(object undoRedoObject, int objectType, int addEditDelete, int listIndex,
                MainWindow mainWindow, bool isUpdateDoc = false, bool isUndo = true)
        {
            UndoRedo undoRedo = new UndoRedo();

            undoRedo.SetUndoRedo(undoRedoObject, objectType, listIndex, addEditDelete, isUpdateDoc,
                    mainWindow);

            if (isUndo)
            {
                // A new edit ends the redo history, so no older step is redone over it.
                this.undoStack.Push(undoRedo);
                this.redoStack.Clear();
            }
            else
                this.redoStack.Push(undoRedo);
        }

		public UndoRedo DoUndoRedo(MainWindow mainWindow, bool isUndo)
        {
            int objectType = 0;
            int listIndex = -1;
            int addEditDelete = 0;
            bool isUpdateDoc = false;
            UndoRedo currentUndoRedo = null;
            object undoRedoObject = null;
            UndoRedo nextUndoRedo = new UndoRedo();

            // Pop throws InvalidOperationException on an empty stack, so CanUndo or CanRedo must
            // be true before calling this.
            if (isUndo)
                currentUndoRedo = this.undoStack.Pop();
            else
                currentUndoRedo = this.redoStack.Pop();

            addEditDelete = currentUndoRedo.GetAddEditDelete();
            objectType = currentUndoRedo.GetObjectType();
            listIndex = currentUndoRedo.GetListIndex();
            isUpdateDoc = currentUndoRedo.GetIsUpdateDoc();
            // For example, undoing a Loads edit pops the step holding the old loads, copies the
            // current loads into a redo step, and returns the old step; redoing reverses this.
            undoRedoObject = mainWindow.GetUndoRedoObject(objectType, listIndex);
            nextUndoRedo.SetUndoRedo(undoRedoObject, objectType, listIndex, addEditDelete, isUpdateDoc, mainWindow);

            if (!isUndo)
                this.undoStack.Push(nextUndoRedo);
            else
                this.redoStack.Push(nextUndoRedo);

			return currentUndoRedo;
        }

        public void GetCurrentUndoRedoType(bool isUndo, ref int objectType, ref int addEditDelete)
        {
            UndoRedo undoRedo = null;

            // Peek also throws on an empty stack.
            if (isUndo)
                undoRedo = this.undoStack.Peek();
            else
                undoRedo = this.redoStack.Peek();

            objectType = undoRedo.GetObjectType();
            addEditDelete = undoRedo.GetAddEditDelete();
        }

        public void Clear()
        {
            this.undoStack.Clear();
            this.undoStack.TrimExcess();
            this.redoStack.Clear();
            this.redoStack.TrimExcess();
        }
    }
}
