using System;
using System.Collections.Generic;
using System.Linq;
using TORBENIX.Basics;

namespace TORBENIX.Projects {
	/// <summary>
	/// Base list for area types that raises ItemsChanged when its own CRUD methods are used. L is
	/// the concrete list type, so Clone can return that type. The methods hide the List&lt;T&gt;
	/// ones rather than override them, so calls through a List&lt;T&gt; reference raise no event.
	/// </summary>
	public class BaseAreaList<T, L> : List<T>, ICloneable
		where T : BaseArea, new()
		where L : BaseAreaList<T, L>, new() {
		#region Events
		public event EventHandler<GenericEventArgs<T>> ItemsChanged;
		#endregion Events

		#region Methods
		#region CRUD-Methods
		/// <summary>
		/// Adds an object to the end of the BaseAreaList.
		/// </summary>
		/// <param name="item">The object to be added to the end of the BaseAreaList.</param>
		public new void Add(T item) {
			base.Add(item);
			RaiseItemsChanged();
		} // Add

		/// <summary>
		/// Inserts an element into the BaseAreaList at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="item">The object to insert.</param>
		public new void Insert(int index, T item) {
			// Insert and RemoveAt pass the affected item in the event. Add, Clear and Remove pass
			// empty event args.
			base.Insert(index, item);
			RaiseItemsChanged(item);
		} // Insert

		/// <summary>
		/// Removes all elements from the BaseAreaList.
		/// </summary>
		public new void Clear() {
			base.Clear();
			RaiseItemsChanged();
		} // Clear

		/// <summary>
		/// Removes the element at the specified index of the BaseAreaList.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		public new void RemoveAt(int index) {
			T item;
			// Reads the item before removal so it can still be reported. For an index past the
			// end, null is reported, but base.RemoveAt throws first.
			if (this.Count >= (index + 1)) { item = this[index]; } else { item = null; }
			base.RemoveAt(index);
			RaiseItemsChanged(item);
		} // RemoveAt

		/// <summary>
		/// Removes the first occurrence of a specific object from the BaseAreaList.
		/// </summary>
		/// <param name="item">The object to remove from the BaseAreaList.</param>
		public new void Remove(T item) {
			base.Remove(item);
			RaiseItemsChanged( );
		} // Remove
		#endregion CRUD-Methods

		/// <summary>
		/// Throws an event, if one/some item(s) has/have changed
		/// </summary>
		public void RaiseItemsChanged( ) {
			// Without subscribers nothing is raised.
			if (ItemsChanged != null) { ItemsChanged(this, new GenericEventArgs<T>());	}
		} // RaiseItemsChanged

		/// <summary>
		/// Throws an event, if one/some item(s) has/have changed
		/// </summary>
		/// <param name="item">The changed BaseArea</param>
		public void RaiseItemsChanged(T item) {
			if (ItemsChanged != null) { ItemsChanged(this, new GenericEventArgs<T>(item));	}
		} // RaiseItemsChanged

		#region Clone
		/// <summary>
		/// Clones the current BaseAreaList
		/// </summary>
		/// <returns>A seperate clone of the current BaseAreaList</returns>
		public object Clone( ) {
			// Each area is cloned into a new L, so the clone shares no areas with this list.
			// Subscribers to ItemsChanged are not carried over.
			var l = new L();
			foreach (var item in this) {
				l.Add((T)item.Clone());
			}
			return l;
		} // Clone
		#endregion Clone

		/// <summary>
		/// Removes all areas from the list, which have a duration of zero
		/// </summary>
		public void RemoveEmptyAreas( ) {
			// Iterates over a snapshot because Remove changes the list. An area is removed only
			// when both its time span and its package span are zero, and each removal raises its
			// own event.
			var allAreas = this.ToList();
			foreach (var area in allAreas) {
				if (area.Duration == 0 && area.Length == 0) {
					Remove(area);
				}
			}
		} // RemoveEmptyAreas

		/// <summary>
		/// Copies all areas to a new list / array and returns the new list / array
		/// </summary>
		/// <returns>A list of all areas</returns>
		public List<object> GetObjectList( ) {
			// Returns a shallow copy: the areas themselves are not cloned.
			var result = new List<object>();
			foreach (var area in this) {
				result.Add(area);
			}
			return result;
		} // GetObjectList
		#endregion Methods
	} // BaseAreaList
}
