using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Collections.Specialized;
using System.Linq;

using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Collections.Generic;

namespace Fenmelor.Window
{
	/**
	 * Acts as Aggregate root, so that no child areas are modified directly (would break invariants)
	 */
	public abstract class WindowArea : IEnumerable<WindowArea>, INotifyCollectionChanged, ICloneable
	{
		public enum ChildStackingOption { Vertical, Horizontal }

		//because field initializers are inlined in every constructor encountered... 
		List<WindowAreaEnumerator> _validEnumerators;
		WindowCompound _windowCompound;
		ObservableCollection<ChildArea> _childAreas;
		Rectangle _bounds;

		public WindowArea()
		{
			_childAreas = new ObservableCollection<ChildArea>();
			// The handler is attached here rather than in a field initializer. It enforces the
			// window-or-children rule and bubbles changes to the parent.
			_childAreas.CollectionChanged += childAreas_CollectionChanged;  //discard user's events, only register our own.
			_validEnumerators = new List<WindowAreaEnumerator>();
			_bounds = new Rectangle(); //default
		}

		public WindowCompound WindowCompound
		{
			get { return _windowCompound; }
			set {
				// Invariant: a window compound may only be set while the area has no child areas.
				if(ChildAreas.Count > 0)
					throw new WindowManagerException("A window area cannot have child areas and a window assigned at the same time");

				_windowCompound = value;
			}
		}

		public IList<ChildArea> ChildAreas
		{
			get { return _childAreas; }
			private set  
			{
				value.ForEach(area => area.CollectionChanged += ChildHierarchyChanged);
				_childAreas = new ObservableCollection<ChildArea>(value);
				_childAreas.CollectionChanged += childAreas_CollectionChanged;
			}
		}

		public Rectangle Bounds
		{
			get { return _bounds; }
			set { 
				_bounds = value;
				// Every bounds change, including through Size and Location, is pushed to the
				// placed window.
				if(_windowCompound != null && _windowCompound.Window != null)
					_windowCompound.Window.Bounds = _bounds;
			}
		}

		public Size Size
		{
			get { return _bounds.Size; }
			set { 
				// Rectangle is a struct, so a copy is changed and written back through Bounds.
				// This keeps the window in sync.
				Rectangle rect = _bounds;
				rect.Size = value;
				Bounds = rect;
			}
		}

		public Point Location
		{
			get { return _bounds.Location; }
			set { 
				Rectangle rect = _bounds;
				rect.Location = value;
				Bounds = rect;
			}
		}

		/// <summary>
		/// A leaf uses its compound's limit, or 0 if none is set. Horizontally stacked children add
		/// their widths, while vertically stacked ones take the widest. Example: minimum widths 100
		/// and 200 give 300 side by side and 200 on top of each other.
		/// </summary>
		public int WidthMin 
		{ 
			get {
				if(_windowCompound != null) { 
					if(_windowCompound.WidthMin != null) 
						return _windowCompound.WidthMin.Pixels;
					else 
						return 0;
				} else {
					//non-leaf area
					if(_childAreas.Count == 0)
						return 0;

					if(ChildStacking == ChildStackingOption.Horizontal)
						return ChildAreas.Sum( area => area.WidthMin );
					else
						return ChildAreas.Max( area => area.WidthMin );
				}
			}
		}

		public int WidthMax {
			get {
				if(_windowCompound != null) {
					// NoStretch pins the maximum to the window's current width when a window is
					// assigned.
					if((_windowCompound.NoStretch & DimensionEnum.Horizontal) != 0 && _windowCompound.Window != null)
						return _windowCompound.Window.Bounds.Width;
					else if(_windowCompound.WidthMax != null) 
						return _windowCompound.WidthMax.Pixels;
					else 
						return int.MaxValue;

				} else {
					if(_childAreas.Count == 0)
						return int.MaxValue;

					if(ChildStacking == ChildStackingOption.Horizontal){
						// int.MaxValue stands for unbounded. Summing two unbounded children
						// overflows Enumerable.Sum, which is checked, so the result stays
						// int.MaxValue.
						try {
							return ChildAreas.Sum( area => area.WidthMax );
						} catch(OverflowException){
							return int.MaxValue;
						}
					}else
						return ChildAreas.Min( area => area.WidthMax );
				}
			}
		}

		public int HeightMin
		{
			get { 
				if(_windowCompound != null) {
					if(_windowCompound.HeightMin != null) 
						return _windowCompound.HeightMin.Pixels;
					else 
						return 0;
				} else {
					//non-leaf area
					if(_childAreas.Count == 0)
						return 0;

					// This mirrors WidthMin with the axes swapped: side-by-side children take the
					// tallest, stacked ones add up.
					if(ChildStacking == ChildStackingOption.Horizontal)
						return ChildAreas.Max( area => area.HeightMin );
					else
						return ChildAreas.Sum( area => area.HeightMin );
				}
			}
		}

		public int HeightMax
		{
			get {
				if(_windowCompound != null) {
					if((_windowCompound.NoStretch & DimensionEnum.Vertical) != 0 && _windowCompound.Window != null)
						return _windowCompound.Window.Bounds.Height;
					else if(_windowCompound.HeightMax != null) 
						return _windowCompound.HeightMax.Pixels;
					else 
						return int.MaxValue;

				} else {
					if(_childAreas.Count == 0)
						return int.MaxValue;

					// Side by side, the lowest maximum height limits the whole row.
					if(ChildStacking == ChildStackingOption.Horizontal)
						return ChildAreas.Min( area => area.HeightMax );
					else{
						try {
							return ChildAreas.Sum( area => area.HeightMax );
						} catch(OverflowException){
							return int.MaxValue;
						}
					}
				}
			}
		}

		public ChildStackingOption ChildStacking
		{
			get;
			set; 
		}

		public virtual WindowArea Clone()
		{
			// MemberwiseClone copies references only, so the compound, bounds and children are
			// replaced below.
			WindowArea result = (WindowArea) MemberwiseClone();
			result.CollectionChanged = null;
			result._validEnumerators = new List<WindowAreaEnumerator>();

			//clone contained objects
			if(_windowCompound != null)
				result.WindowCompound = _windowCompound.Clone();

			result.Bounds = new Rectangle( _bounds.Location, _bounds.Size );

			//clone child areas, too
			var clonedChildAreas = new List<ChildArea>();

			foreach(WindowArea rawChild in _childAreas) 
			{
				ChildArea clonedChild = (ChildArea)rawChild.Clone();
				clonedChildAreas.Add(clonedChild);
			}
			// The private setter builds a fresh collection and subscribes to it and to each cloned
			// child. The clone therefore stops sharing the original's collection.
			result.ChildAreas = clonedChildAreas;

			return result;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		#region IEnumerable support

		/**
		 * Enumerates all WindowAreas in the hierarchy, depth-first.
		 **/
		public IEnumerator<WindowArea> GetEnumerator()
		{
			//collect new enumerator
			var enumerator = new WindowAreaEnumerator(this);
			//and add it to our little housekeeping, so we can invalidate it when necessary.
			_validEnumerators.Add(enumerator);
			return enumerator;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		/**
		 * Returns all actually used windows.
		 **/
		public IEnumerable<IWindow> Windows
		{
			get { 
				return WindowCompounds
					.Select(compound => compound.Window)
					.Where(window => window != null);
			}
		}

		/**
		 * Returns all windowcompounds that are in use in the whole subtree.
		 **/
		public IEnumerable<WindowCompound> WindowCompounds
		{
			get { 
				return this.Select( area => area.WindowCompound)
					.Where( compound => compound != null);
			}
		}


		/// <summary>
		/// Hands out windows to the leaves in depth-first order, taking them from the front of the
		/// list, which is consumed. Example: three leaves and two windows leave the third leaf's
		/// compound with a null window.
		/// </summary>
		public void SetWindows(IList<IWindow> windows)
		{
			if(ChildAreas.Count > 0)
			{
				foreach(ChildArea child in ChildAreas) 
					child.SetWindows(windows);

			} else {
				//be carefull not initialize WindowCompound for an empty WindowArea without windows,
				//otherwise null sizes are computed instead of just resizing.

				if(windows.Count > 0) {
					// A compound is only created when a window is available. A leaf with no
					// compound reports limits 0 and int.MaxValue instead of null sizes.
					if(_windowCompound == null)
						_windowCompound = new WindowCompound();

					_windowCompound.Window = windows[0];
					windows.RemoveAt(0);

				} else {
					if(_windowCompound != null) 
						_windowCompound.Window = null;
				}
			}
		}


		public void ShowWindows()
		{
			if(_windowCompound != null) 
				_windowCompound.Show();
			else
				foreach(ChildArea child in _childAreas)
					child.ShowWindows();
		}

		//INotifyCollectionChanged, create a little aggregate root here.
		public event NotifyCollectionChangedEventHandler CollectionChanged;

		protected void childAreas_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Subscribing to each added child makes changes anywhere below bubble up to this area.
			if(e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
				e.OldItems.Cast<WindowArea>().ForEach(
					area => area.CollectionChanged -= ChildHierarchyChanged
				);
			if(e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace) {
				if(_windowCompound != null){
					var ex = new WindowManagerException("A window area cannot have child areas and a window assigned at the same time");
					ex.Data["child_areas"] = e.NewItems;
					throw ex;
				}
				e.NewItems.Cast<WindowArea>().ForEach(
					area => { area.CollectionChanged -= ChildHierarchyChanged; area.CollectionChanged += ChildHierarchyChanged; }
				);
			}

			InvalidateCurrentEnumerators();

			// Propagate child modification notifications upwards in the hierarchy
			if( CollectionChanged != null )
				CollectionChanged( this,  e );
		}
		
		protected void ChildHierarchyChanged( object sender, NotifyCollectionChangedEventArgs e )
		{
			// A child dropped by Clear is detached on its next notification.
			var child = sender as ChildArea;
			if(child != null && !_childAreas.Contains(child)) {
				child.CollectionChanged -= ChildHierarchyChanged;
				return;
			}
			InvalidateCurrentEnumerators();

			// Propagate child modification notifications upwards in the hierarchy
			if( CollectionChanged != null )
				CollectionChanged( this, e );
		}

		/// <summary>
		/// Clearing the list stops it from growing and keeps invalidated enumerators from being
		/// touched again.
		/// </summary>
		protected void InvalidateCurrentEnumerators()
		{
			// Force all already existing enumerators to throw an exception next time they are being used.
			_validEnumerators.ForEach( enumerator => enumerator.Valid = false );
			_validEnumerators.Clear();
		}

	}


	/**
	 * Encapsulates bounds/geometry specific information for the main (root) area
	 **/
	public class RootArea : WindowArea
	{
		/// the template's known size, might differ from compound's window size which
		/// could be changed by a specific template.
		public WindowCanvas Canvas{get; set;}

		public ISize TemplateHeight {get;set;}
		public ISize TemplateWidth {get;set;}
		public DimensionEnum TemplateStretch {get;set;}

		public override WindowArea Clone()
		{
			var area = (RootArea) base.Clone();

			if(TemplateHeight != null)
				area.TemplateHeight = TemplateHeight.Clone();
			
			if(TemplateWidth != null)
				area.TemplateWidth = TemplateWidth.Clone();

			return area;
		}
	}


	/**
	 * Encapsulates bounds/geometry specific information for subareas
	 **/
	public class ChildArea : WindowArea
	{
		//default: no particular size
		public ISize TemplateSize {get;set;}

		public override WindowArea Clone()
		{
			var area = (ChildArea) base.Clone();

			if(TemplateSize != null)
				area.TemplateSize = TemplateSize.Clone();

			return area;
		}
	}

	public class WindowAreaEnumerator: IEnumerator<WindowArea>
	{
		// After the call to `Reset' the enumerator is in the so-called `before' state.
		// In this state the enumerator is not considered to be valid.
		bool _reset;
		
		// This is the enumerators cache state. If set to false all operations on the enumerator are invalid and the enumerator
		// has to be discarded and recreated.
		bool _valid;
		
		// Parent area or the area we're currently enumerating.
		WindowArea _rootArea;

		// This is a reference to the currently enumerated area.
		WindowArea _current;

		// We have to keep track of the enumerator's path in the WindowArea hierarchy in order to be able to fall back to the parent area
		// that we left when descending to a child area.
		List<WindowArea> _path;


		public WindowAreaEnumerator( WindowArea rootArea )
		{
			_reset = true;
			_rootArea = rootArea;
			_current = null;
			_path = new List<WindowArea>();
			_valid = true;
		}

		public bool Valid
		{
			get { return _valid; }
			set { 
				// Invalidation is one-way. A changed hierarchy requires a new enumerator.
				if(!_valid && value)
					throw new InvalidOperationException("Once invalidated enumerators cannot be made valid again.");

				_valid = value;
			}
		}
		
		public WindowArea Current
		{
			get
			{
				return _current;
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return this.Current as WindowArea;
			}
		}

		public bool MoveNext()
		{
			if( !_valid )
				throw new InvalidOperationException( "Enumerator is invalid. Window area hierarchy might have been changed." );

			// _current is null both before the first call and at the end. _reset tells the two
			// apart, so only a fresh or reset enumerator yields the root.
			if( _current == null ){
				// Enumeration order from anywhere in the hierarchy is depth first from left to right,
				// so only if we're at the very top of the hierarchy and we haven't done any enumeration,
				// is it OK to move to the first the root of the hierarchy. 
				// In any other case the following call to MoveNextChild will end the enumeration.
				if( !_reset )
					return false;
				
				_reset = false;
				_current = _rootArea;
				return true; 
				
			} else {
				if( MoveNextChild () )
					// If the current area has childareas we don't have to do anything special.
					return true;
				
				// Let's try the next sibling if there is one, otherwise we return back to the parent area.
				return MoveNextSibling( _current );
			}
		}

		public void Reset()
		{
			if(!_valid)
				throw new InvalidOperationException( "Enumerator is invalid. Window area hierarchy might have been changed." );
			
			_current = null;
			_reset = true;
		}

		#region IDisposable implementation
		public void Dispose()
		{
		}
		#endregion
		
		/// <summary>
		/// Sets the current Area to the first child in _current's list of
		/// children. If _current is a leaf node, i.e. has no child at all,
		/// false is returned.
		/// </summary>
		protected bool MoveNextChild()
		{
			if (_current.ChildAreas.Count > 0) {
				_path.Add(_current);
				_current = _current.ChildAreas[0];
				return true;
			}
			return false;
		}

		/// <summary>
		/// Tries to recursively set _current Area to parent's next following
		/// child in hierarchy.
		/// </summary>
		protected bool MoveNextSibling( WindowArea area )
		{
			if( _path.Count >= 1 ){
				// The last element in the path is the parent Area of the last child we enumerated.
				WindowArea parent = _path[_path.Count - 1];
				// The cast holds because every area below the root is a ChildArea.
				var index = parent.ChildAreas.IndexOf((ChildArea)area);
				if (index < parent.ChildAreas.Count -1) {
					// We found the next sibling and the current enumerator position is now set to it.
					_current = parent.ChildAreas[index+1];
					return true;
				} else{
					// If the area is the last in the child collection we go upwards one step.
					_path.Remove(parent);
					// The last child has been visited, so the search continues with the parent's
					// next sibling, one level up at a time.
					return MoveNextSibling(parent);
				}
			} else{
				// We've reached the root of the hierarchy, our enumeration is finished.
				return false;
			}
		}
	}
}
