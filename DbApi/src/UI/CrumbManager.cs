using System;
using System.Collections.Generic;

namespace DbApi.UI
{
	/// <summary>
	/// A Crumb is an object which represents the state of the UI at a given point. It
	/// holds the WizardPane and the NavigationButtons which should be associated with
	/// that UI state.
	/// </summary>
	public class Crumb
	{
		public WizardPane		Pane;
		public NavigationButtons	Buttons;
	}

	/// <summary>
	/// A Windows Forms wizard can have cyclical navigation, index navigation, or graph
	/// navigation, etcetera. DbApi Wizard panes are most like a cyclical navigation with some
	/// modifications for adds, edits and for the DataSource and Options panes.  This class encapulates
	/// that cyclical navigation and defines what User Interface panes are available and when,
	/// and what buttons are available to subsequent panes, and how subsequent panes relate to each
	/// other.  The cyclical navigation is limited by the requirements of the Option pane and the
	/// DataSource panes, so that the user can cycle forward through panes in two methods without
	/// duplicating historic versions of the same UI panes.
	///
	///	A crumb represents a distinct grouping of information, which the
	/// user should perceive as a separate workflow entry with a formal beginning, middle and end,
	/// such that the user can use the cancel button to cancel all work done on a grouping of sub
	/// steps called a Crumb.  The back and forward buttons within a workflow entry (a
	/// Crumb) should not cancel any work accomplished at previous workflow entries (i.e. previous
	/// Crumbs), nor should they cause the user to go through a second time any workflow entry (Crumb).
	///
	/// But in addition, Crumbs provide aid in determining what a next or back action will do based
	/// on what has already been done.  They contain a predefined type of WizardPane that can be
	/// retrieved by panes as needed and provide a structure for the WizardFormController to base
	/// its decisions on as to what WizardPane is available and when.  There is a new Crumb for every
	/// workflow entry.  Workflow entries often consist of a string of WizardPanes logically linked
	/// together temporarily to perform a single task. The property containing a workflow entry
	///	(Crumb) is named Crumb and each workflow entry is associated with a WizardPane.  A WizardPane
	/// can also exist independently (not part of an Crumb) so it provides a modification to the
	/// cyclical navigation.
	///
	/// A Crumb can also hold a history of what happened at the subpanes grouped together under a
	/// crumb, allowing the back button navigate through the panes grouped under one crumb.
	/// Backing out of a pane does not delete the Crumb from the trail, only what it
	/// was pointing at.  The Crumb list is what determines what the back button
	/// does so a crumb that was part of multiple steps or the same step multiple
	/// time gets listed only once.
	/// </summary>
	public class CrumbManager
	{
		#region Private Fields

		List<Crumb> crumbs = new List<Crumb>();
		int crumbIndex = 0;

		#endregion

		#region Methods

		/// <summary>
		/// Appends at the end whatever crumbIndex is, and returns the argument unchanged.
		/// </summary>
		public Crumb Add(Crumb crumb)
		{
			crumbs.Add(crumb);
			return crumb;
		}

        public Crumb GoNext()
        {
            // There is no bounds check. Stepping past the last crumb makes Current null and AtEnd
            // true.
            crumbIndex++;
            return Current;
        }

        public Crumb GoBack()
        {
            // This can go below zero, and Current and Previous then return null rather than throw.
            crumbIndex--;
            return Current;
        }

        public Crumb GoFirst()
        {
            crumbIndex = 0;
            return Current;
        }

		#endregion

		#region Properties

		/// <summary>
		/// Returns the live list, so edits through it change what navigation sees.
		/// </summary>
		public List<Crumb> Items
		{
			get { return crumbs; }
		}

		/// <summary>
		/// This is also true when the list is empty, because the index starts at 0.
		/// </summary>
		public bool AtEnd
		{
			get { return crumbIndex >= crumbs.Count; }
		}

		public int Count
		{
			get { return crumbs.Count; }
		}

		public Crumb this[int index]
		{
			get
			{
				// Out-of-range reads return null instead of throwing. That is why Current, First,
				// Last and Previous can be null.
				if (index >= 0 && index < crumbs.Count)
					return crumbs[index];
				else
					return null;
			}
			set
			{
				// The setter has no range check, so an index outside 0..Count-1 makes the List
				// throw.
				crumbs[index] = value;
			}
		}

		public Crumb Current
		{
			get { return this[crumbIndex]; }
		}

		public Crumb First
		{
			get { return this[0]; }
		}

		public Crumb Last
		{
			get { return this[crumbs.Count - 1]; }
		}

		public Crumb Previous
		{
			get { return this[crumbIndex - 1]; }
		}

		#endregion

        // ----------------------------------------------------------------------
        // PruneList
        // Removes all crumbs from startIndex to the end of the list
        public void PruneList(int startIndex)
        {
            // An out-of-range start is ignored. Example: with 5 crumbs, startIndex 2 removes
            // indices 2 to 4 and leaves 2 crumbs.
            if (startIndex >= 0 && startIndex < crumbs.Count)
                crumbs.RemoveRange(startIndex, crumbs.Count - startIndex);
        }

        // ----------------------------------------------------------------------
        // PruneList
        // Removes all crumbs from the current crumb to the end of the list
        public void PruneList()
        {
            // This removes the current crumb as well. The index is not moved, so afterwards AtEnd
            // is true.
            PruneList(crumbIndex);
        }
    }
}
