using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using SolvoZa.Design;

namespace SolvoZa
{
	[Designer(typeof(PageControlDesigner))]
	[Docking(DockingBehavior.Ask)]
	[DefaultEvent("SelectedPageChanged")]
	public class PageControl : Control
	{
		/// <summary>
		/// Set while ControlCollection is adding or removing, so PageCollection does not call back
		/// into Controls and recurse.
		/// </summary>
		bool ModifyingControls;
		/// <summary>
		/// Set while PageCollection is changing, so ControlCollection does not call back into Pages
		/// and recurse.
		/// </summary>
		bool ModifyingPages;
		/// <summary>
		/// Lets ForceAddControl slip one docked non-Page control past ControlCollection.Add before
		/// any page exists.
		/// </summary>
		bool AddControlForced;

		Page selectedPage;

		/// <summary>
		/// Gets the collection of pages in the PageControl.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Editor(typeof(PageCollectionEditor), typeof(UITypeEditor))]
		public PageCollection Pages { get; private set; }

		/// <summary>
		/// Gets or sets the index of SelectedPage.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int SelectedIndex
		{
			get
			{
				if (SelectedPage == null)
				{
					return -1;
				}
				return Pages.IndexOf(SelectedPage);
			}
			set
			{
				// -1 clears the selection; any other out-of-range index throws from the Pages
				// indexer.
				if (value == -1)
				{
					SelectedPage = null;
					return;
				}
				SelectedPage = Pages[value];
			}
		}

		/// <summary>
		/// Gets or sets the selected page.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Page SelectedPage
		{
			get
			{
				return selectedPage;
			}
			set
			{
				// Re-selecting the current page raises no Changing or Changed event.
				if (selectedPage == value)
				{
					return;
				}

				if (value != null && !Pages.Contains(value))
				{
					throw new InvalidOperationException("Cannot set SelectedPage to a value which is not added to Pages");
				}

				// Handlers may cancel, in which case visibility and selectedPage stay as they
				// were.
				var e = new PageCancelEventArgs(value);
				OnSelectedPageChanging(e);
				if (e.Cancel)
				{
					return;
				}

				// update page states
				foreach (var page in Pages)
				{
					// Hide every page first so at most one page is visible after the switch.
					page.Visible = false;
				}
				selectedPage = value;
				if (selectedPage != null)
				{
					selectedPage.Visible = true;
				}
				else if (Pages.Count > 0)
				{
					// when we're updating Pages, the first page is added and
					// OnSelectedPageChanged hasn't been called yet
					// Pages[0] is the first page in the list in this case
					Pages[0].Visible = true;
				}

				OnSelectedPageChanged();
			}
		}

		#region Events

		/// <summary>
		/// A page was added.
		/// </summary>
		public event EventHandler<PageEventArgs> PageAdded;

		/// <summary>
		/// A page was removed.
		/// </summary>
		public event EventHandler<PageEventArgs> PageRemoved;

		/// <summary>
		/// Page.Text changed.
		/// </summary>
		public event EventHandler<PageEventArgs> PageTextChanged;

		/// <summary>
		/// SelectedPage has been changed.
		/// </summary>
		public event EventHandler SelectedPageChanged;

		/// <summary>
		/// A new SelectedPage is about to be selected. It's possible to cancel the operation.
		/// </summary>
		public event EventHandler<PageCancelEventArgs> SelectedPageChanging;

		#endregion

		/// <summary>
		/// Initializes a new instance of PageControl.
		/// </summary>
		public PageControl()
		{
			TabStop = false;
			Pages = new PageCollection(this);
			DoubleBuffered = true;
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
		}

		internal void OnPageTextChangedInternal(PageEventArgs e)
		{
			OnPageTextChanged(e);
		}

		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new ControlCollection(this);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// keep the active page maximized inside the PageControl
			if (DesignMode)
			{
				if (SelectedPage != null)
				{
					SelectedPage.Size = Size;
				}
				else if (Pages.Count > 0)
				{
					Pages[0].Size = Size;
				}
			}
		}

		#region Event raising methods

		protected virtual void OnPageAdded(PageEventArgs e)
		{
			var h = PageAdded;
			if (h != null)
			{
				h(this, e);
			}
		}

		/// <summary>
		/// Resets the page index to -1 before handlers run, so handlers never see the old position.
		/// </summary>
		protected virtual void OnPageRemoved(PageEventArgs e)
		{
			e.Page.Index = -1;
			var h = PageRemoved;
			if (h != null)
			{
				h(this, e);
			}
		}

		protected virtual void OnPageTextChanged(PageEventArgs e)
		{
			var h = PageTextChanged;
			if (h != null)
			{
				h(this, e);
			}
		}

		protected virtual void OnSelectedPageChanged()
		{
			var h = SelectedPageChanged;
			if (h != null)
			{
				h(this, EventArgs.Empty);
			}
		}

		protected virtual void OnSelectedPageChanging(PageCancelEventArgs e)
		{
			var h = SelectedPageChanging;
			if (h != null)
			{
				h(this, e);
			}
		}

		#endregion

		/// <summary>
		/// Adds the given control to Controls.
		/// This is needed in derived classes to add custom controls.
		/// The control to add have to be docked.
		/// </summary>
		/// <param name="control"></param>
		protected void ForceAddControl(Control control)
		{
			// The flag is not reset if Controls.Add throws, so a failed call leaves later non-Page
			// adds allowed.
			AddControlForced = true;
			Controls.Add(control);
			AddControlForced = false;
		}

		/// <summary>
		/// Only allows to have Page objects as child controls.
		/// </summary>
		public class ControlCollection : Control.ControlCollection
		{
			/// <summary>
			/// True until the first Page is added; forced controls are rejected once it is false.
			/// </summary>
			private bool empty;

			protected PageControl owner;

			public ControlCollection(PageControl pageControl)
				: base(pageControl)
			{
				owner = pageControl;
				empty = true;
			}

			public override void Add(Control control)
			{
				if (control == null)
				{
					throw new System.ArgumentNullException("value");
				}

				var page = control as Page;
				bool isPage = page != null;

				// only Add forced controls for the first added control
				if (!owner.AddControlForced && (!isPage))
				{
					throw new System.ArgumentException("Only Page can be added to PageControl directly.", "control");
				}
				if (owner.AddControlForced && (!isPage))
				{
					if (!empty)
					{
						throw new System.ArgumentException("Only Page can be added to PageControl after the first page was added.", "control");
					}
					if (control.Dock == DockStyle.None)
					{
						throw new System.ArgumentException("Controls that are added to PageControl must be docked.", "control");
					}
				}
				
				if (empty)
				{
					// register that a page has been added
					if (isPage)
					{
						empty = false;
					}
				}

				owner.ModifyingControls = true;

				base.Add(control);

				// update with PageCollection in mind
				if (!isPage)
				{
					// A non-Page control gets the last tab index.
					control.TabIndex = Count - 1;
				}
				else
				{
					// Pages are numbered after the non-Page controls, e.g. one panel plus a first
					// page gives Count 2, Pages.Count 0, TabIndex 1.
					control.TabIndex = Count - 1 - owner.Pages.Count;
				}

				// add page if PageCollection is not adding to Controls
				if (isPage && !owner.ModifyingPages)
				{
					owner.Pages.Add(page);
				}

				owner.ModifyingControls = false;
			}

			public override void Remove(Control control)
			{
				owner.ModifyingControls = true;

				base.Remove(control);

				// remove page if PageCollection is not removing from Controls
				var page = control as Page;
				if (page != null && !owner.ModifyingPages)
				{
					owner.Pages.Remove(page);
				}

				owner.ModifyingControls = false;
			}
		}


		public class PageCollection : IList<Page>, IList
		{
			private PageControl owner;
			private List<Page> items;

			public int Count
			{
				get
				{
					return items.Count;
				}
			}

			public bool IsFixedSize
			{
				get
				{
					return false;
				}
			}

			public bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			public bool IsSynchronized
			{
				get
				{
					return false;
				}
			}

			public object SyncRoot
			{
				get
				{
					// Null, so callers cannot lock on this collection.
					return null;
				}
			}

			public Page this[int index]
			{
				get
				{
					return items[index];
				}
				set
				{
					if (value == null)
					{
						throw new ArgumentNullException("page");
					}

					// remove old and add new (to update control states)
					RemoveAt(index);
					Insert(index, value);
				}
			}

			public PageCollection(PageControl pageControl)
			{
				owner = pageControl;
				items = new List<Page>();
			}

			public void Add(Page page)
			{
				if (page == null)
				{
					throw new ArgumentNullException("page");
				}

				// Adding a page already present is silently ignored.
				if (Contains(page))
				{
					return;
				}

				owner.ModifyingPages = true;

				owner.SuspendLayout();

				if (!owner.ModifyingControls)
				{
					owner.Controls.Add(page);
				}
				items.Add(page);

				// properties that needs to be updated (Page specific)
				page.Location = new Point(0, 0);
				page.Size = owner.ClientSize;
				page.Dock = DockStyle.Fill;

				// Only the first page starts visible; later pages stay hidden until selected.
				page.Visible = items.Count == 1;

				// A page without text shows its Name in lists.
				if (string.IsNullOrEmpty(page.Text))
				{
					page.Text = page.Name;
				}

				owner.ResumeLayout();
				owner.PerformLayout();
				OnPageAdded(page);

				owner.ModifyingPages = false;
			}

			public void Clear()
			{
				// Removing from the end keeps each remaining index valid and raises PageRemoved
				// once per page.
				while (items.Count != 0)
				{
					RemoveAt(items.Count - 1);
				}
			}

			public bool Contains(Page page)
			{
				return items.Contains(page);
			}

			public void CopyTo(Page[] array, int arrayIndex)
			{
				items.CopyTo(array, arrayIndex);
			}

			public int IndexOf(Page page)
			{
				return items.IndexOf(page);
			}

			/// <summary>
			/// Unlike Add, this does not set Dock or Size on the page.
			/// </summary>
			public void Insert(int index, Page page)
			{
				if (page == null)
				{
					throw new ArgumentNullException("page");
				}

				if (Contains(page))
				{
					return;
				}

				owner.ModifyingPages = true;

				if (!owner.ModifyingControls)
				{
					owner.Controls.Add(page);
				}
				// Set before the event so handlers read the intended position; CheckIndices then
				// renumbers every page.
				page.Index = index;
				items.Insert(index, page);
				// As in Add, only a first page starts visible; others stay hidden until selected.
				page.Visible = items.Count == 1;
				OnPageAdded(page);

				owner.ModifyingPages = false;
			}

			public bool Remove(Page page)
			{
				var index = IndexOf(page);
				if (index != -1)
				{
					owner.ModifyingPages = true;

					if (!owner.ModifyingControls)
					{
						owner.Controls.Remove(page);
					}
					// Removed from items before OnPageRemoved, so CheckIndices renumbers only the
					// pages that remain.
					items.RemoveAt(index);
					// A removed selected page hands the selection to the first page left.
					if (owner.SelectedPage == page)
					{
						owner.SelectedPage = items.Count > 0 ? items[0] : null;
					}
					OnPageRemoved(page);

					owner.ModifyingPages = false;
					return true;
				}
				return false;
			}

			public void RemoveAt(int index)
			{
				Remove(items[index]);
			}

			public IEnumerator<Page> GetEnumerator()
			{
				return items.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return items.GetEnumerator();
			}

			public int Add(object value)
			{
				Add((Page)value);
				// Assumes Add appended; for a page already present the result is still the last
				// index, not the page's own.
				return items.Count - 1;
			}

			public bool Contains(object value)
			{
				return Contains((Page)value);
			}

			public int IndexOf(object value)
			{
				return IndexOf((Page)value);
			}

			public void Insert(int index, object value)
			{
				Insert(index, (Page)value);
			}

			public void Remove(object value)
			{
				Remove((Page)value);
			}

			object IList.this[int index]
			{
				get
				{
					return this[index];
				}
				set
				{
					this[index] = (Page)value;
				}
			}

			public void CopyTo(Array array, int index)
			{
				items.ToArray().CopyTo(array, index);
			}

			/// <summary>
			/// Keeps each Page.Index equal to its position in items, e.g. after removing index 1 of
			/// three, the old index 2 becomes 1.
			/// </summary>
			void CheckIndices()
			{
				for (int i = 0; i < items.Count; i++)
				{
					items[i].Index = i;
				}
			}

			void OnPageAdded(Page page)
			{
				// Ownership is set before owner events fire, so handlers can reach PageControl
				// from the page.
				page.PageControl = owner;
				CheckIndices();
				owner.OnPageAdded(new PageEventArgs(page));
			}

			void OnPageRemoved(Page page)
			{
				page.PageControl = null;
				CheckIndices();
				owner.OnPageRemoved(new PageEventArgs(page));
			}
		}
	}
}
