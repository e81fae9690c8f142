using System.Collections.Generic;

namespace DRARINIX.Documents
{
    /// <summary>
    /// One undoable change of the markup list: the list's entries before the change and after it.
    /// Changed markups are replaced in the list by changed clones, so the entries themselves keep
    /// their values and restoring a state restores the markups, unselected: the Select tool keeps
    /// no copy of a restored markup.
    /// </summary>
    public abstract class Command
    {
        private readonly List<MarkUpBase> oldState;
        private List<MarkUpBase> newState;

        protected Command(GraphicsList list)
        {
            oldState = Snapshot(list);
        }

        /// <summary>Records the list after the change.</summary>
        public void NewState(GraphicsList list)
        {
            newState = Snapshot(list);
        }

        public void Undo(GraphicsList list)
        {
            Restore(list, oldState);
        }

        public void Redo(GraphicsList list)
        {
            Restore(list, newState);
        }

        private static List<MarkUpBase> Snapshot(GraphicsList list)
        {
            List<MarkUpBase> state = new List<MarkUpBase>();
            for (int i = 0; i < list.Count; i++)
                state.Add(list[i]);
            return state;
        }

        private static void Restore(GraphicsList list, List<MarkUpBase> state)
        {
            list.Clear();
            for (int i = state.Count - 1; i >= 0; i--)
                list.Add(state[i]);
            list.UnselectAll();
        }
    }

    /// <summary>Adding a drawn markup.</summary>
    public class CommandAdd : Command
    {
        public CommandAdd(GraphicsList list) : base(list) { }
    }

    /// <summary>Deleting the selected markup.</summary>
    public class CommandDelete : Command
    {
        public CommandDelete(GraphicsList list) : base(list) { }
    }

    /// <summary>Changing the selected markups' properties (points, pen, arrow, text).</summary>
    public class CommandPropertyChange : Command
    {
        public CommandPropertyChange(GraphicsList list) : base(list) { }
    }
}
