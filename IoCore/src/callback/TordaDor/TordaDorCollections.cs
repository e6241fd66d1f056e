/*
 * Exposes mounting points as public wrappers over internal VaultInterop.LongRecord objects.
 * MountingPoint forwards its three read-only properties to its record and converts record errors
 * to TordaDorException. MountingPointList keeps raw records in an IList: it unwraps items on the
 * way in and wraps them on the way out, so every read returns a new wrapper around the stored
 * record. Every member that changes the list first checks the read-only flag fixed at
 * construction.
 */
using System;
using System.Collections; 
using System.Collections.Generic; 
using System.ComponentModel; 
using System.Security.Permissions;

#region Naming namespace
namespace callback.TordaDor {
#endregion
	/// <summary>
	/// Owns one record. Dispose disposes the record if it is disposable and drops the reference,
	/// after which the properties and Clone cannot be used.
	/// </summary>
	[ TypeConverter(typeof(ExpandableObjectConverter)) ]
	public class MountingPoint : ICloneable, IDisposable, VaultInterop.IDescribable {
		private VaultInterop.LongRecord obj;
		/// <summary>
		/// Keeps the reference it is given rather than a copy, so it and the list share one record.
		/// </summary>
		internal MountingPoint(VaultInterop.LongRecord obj) { this.obj = obj; }
		internal VaultInterop.LongRecord Unwrap() { return obj; }


		/// <summary>
		/// DefaultValue only tells designers and serializers which value counts as unchanged; it
		/// does not set the value.
		/// </summary>
		[DefaultValue(0)]
		public long AuthenticationId {
			// Each getter calls the record accessor that matches its type. A VaultException is
			// rethrown as TordaDorException, which takes its message and code from it.
			get { try { return this.obj.GetLongValue(); } catch (VaultInterop.VaultException _ex) { throw new TordaDorException(_ex); } }

		}
		[DefaultValue(0)]
		public int Flags {
			get { try { return this.obj.GetIntValue(); } catch (VaultInterop.VaultException _ex) { throw new TordaDorException(_ex); } }

		}
		[DefaultValue("")]
		public String Name {
			get { try { return this.obj.GetStringValue(); } catch (VaultInterop.VaultException _ex) { throw new TordaDorException(_ex); } }

		}





		public void Dispose() {
			if (obj != null && obj is IDisposable) ((IDisposable) obj).Dispose();
			obj = null;
		}

		public object Clone() {
			// Wraps the record returned by CopyRecord instead of sharing this one, so each object
			// can be disposed on its own.
			VaultInterop.LongRecord _clone = (VaultInterop.LongRecord) obj.CopyRecord();
			return new MountingPoint(_clone);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public String[] GetDescriptiveProps() {
			// Falls back to an empty array when the record does not describe itself.
			if (obj is VaultInterop.IDescribable) return ((VaultInterop.IDescribable)obj).GetDescriptiveProps();
			return new String[0];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			// False unless the record is describable and reports that it should be serialized.
			return obj is VaultInterop.IDescribable && ((VaultInterop.IDescribable)obj).GetShouldSerialize();
		}
	}

	/// <summary>
	/// Does not dispose its records: Clear and Remove only drop them. AddRange and Clone add copies
	/// made by MountingPoint.Clone.
	/// </summary>
	public sealed class MountingPointList: ICloneable, IList<MountingPoint>, ICollection<MountingPoint>, IEnumerable<MountingPoint>, IList, ICollection, IEnumerable {
		private IList m_List;
		private bool readOnly;

		/// <summary>
		/// Uses the given list directly, so changes made through either one show in the other.
		/// </summary>
		internal MountingPointList(IList list, bool readOnly) {
			m_List = list;
			this.readOnly = readOnly;
		}

		public void Add(MountingPoint value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// Stores the unwrapped record, not the MountingPoint passed in; later reads return new
			// wrappers.
			m_List.Add(UnwrapHelper(value)); 
		}
		public bool Contains(MountingPoint value) {
			// Compares unwrapped records with the inner list's equality, so two wrappers around
			// one record match.
			return m_List.Contains(UnwrapHelper(value));
		}
		public int IndexOf(MountingPoint value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}
		public void Insert(int index, MountingPoint value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
		public bool Remove(MountingPoint value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			// Presence is checked before removing, because IList.Remove returns nothing.
			bool result = m_List.Contains(UnwrapHelper(value));
			m_List.Remove(UnwrapHelper(value));
			return result;
		}

		public void CopyTo(MountingPoint[] array, int index) {
			IEnumerator e = this.GetEnumerator();
			// Stops when the array is full instead of throwing. For example, five items copied
			// into a length-4 array from index 2 copy only two.
			while(e.MoveNext() && index < array.Length) {
				array.SetValue(WrapHelper(e.Current), index++);
			}
		}

		public IEnumerator<MountingPoint> GetEnumerator() {
			return new MountingPointEnumerator(m_List.GetEnumerator(), new VaultInterop.ObjectConverter(Wrap));
		}

		/// <summary>
		/// The object overloads accept either a MountingPoint or a raw record; any other type fails
		/// the cast in Unwrap.
		/// </summary>
		public int Add(object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			return m_List.Add(UnwrapHelper(value)); 
		}
		public bool Contains(object value) {
			return m_List.Contains(UnwrapHelper(value));
		}
		public int IndexOf(object value) {
			return m_List.IndexOf(UnwrapHelper(value));
		}
		public void Insert(int index, object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Insert(index, UnwrapHelper(value));
		}
		object IList.this[int index] {
			get { 
				return WrapHelper(m_List[index]); 
			}
			set { 
				if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value); 
			}
		}
		public void Remove(object value) {
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Remove(UnwrapHelper(value));
		}
		public void CopyTo(Array array, int index) {
			// Reads the inner list directly but still wraps each item, so the result matches the
			// generic CopyTo.
			IEnumerator e = m_List.GetEnumerator();
			while(e.MoveNext() && index < array.Length) {
				array.SetValue(WrapHelper(e.Current), index++);
			}
		}

		/// <summary>
		/// Wrap passes MountingPoint objects through and casts anything else to LongRecord. Unwrap
		/// mirrors this, so both accept either form.
		/// </summary>
		private static object Wrap(object o) {
			if (o is MountingPoint) return o;
			return new MountingPoint((VaultInterop.LongRecord) o);
		}
		private static object Unwrap(object o) {
			if (o is VaultInterop.LongRecord) return o;
			return ((MountingPoint)o).Unwrap();
		}
		/// <summary>
		/// Null passes through both helpers unchanged, so null entries can be stored and read back.
		/// </summary>
		private object WrapHelper(object o) {
			if (o != null) return Wrap(o);
			return null;
		}
		private object UnwrapHelper(object o) {
			if (o != null) return Unwrap(o);
			return null;
		}

		public int Count { 
			get { return m_List.Count; } 
		}
		int ICollection<MountingPoint>.Count {
			get { return Count; }
		}
		int ICollection.Count {
			get { return Count; }	
		}
		public bool IsSynchronized {
			get { return m_List.IsSynchronized; }
		}
		public object SyncRoot {
			get { return m_List.SyncRoot; }
		}
		public void AddRange(MountingPointList coll) 
		{
			// Adds clones, so the two lists never share records. On a read-only target the first
			// Add throws before anything is added.
			foreach(MountingPoint item in coll) Add((MountingPoint)item.Clone());
		}
		public void Clear() 
		{ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Clear();
		}

		void ICollection<MountingPoint>.Clear() {
			Clear();
		}

		void IList.Clear() {
			Clear();
		}
		public bool IsFixedSize { 
			// Comes from the inner list, while IsReadOnly comes from the flag given at
			// construction.
			get { return m_List.IsFixedSize; } 
		}
		public bool IsReadOnly { 
			get { return readOnly; } 
		}
		bool ICollection<MountingPoint>.IsReadOnly {
			get { return IsReadOnly; }	
		}
		bool IList.IsReadOnly {
			get { return IsReadOnly; }
		}
		
		public void RemoveAt(int index) 
		{ 
			if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.RemoveAt(index); 
		}

		void IList.RemoveAt(int index) {
			RemoveAt(index);
		}

		void IList<MountingPoint>.RemoveAt(int index) {
			RemoveAt(index);
		}

		public MountingPoint this[int index] { 
			get { 
				return (MountingPoint) WrapHelper( m_List[index] ); 
			} 
			set { 
				if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
				m_List[index] = UnwrapHelper(value); 
			} 
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return new VaultInterop.WrappingEnumerator(m_List.GetEnumerator(), new VaultInterop.ObjectConverter(Wrap));
		}

		public object Clone() {
			// Fills a fresh LooseList with cloned mounting points and keeps the read-only flag, so
			// the copy shares no records with this list.
			IoCore.LooseList list = new IoCore.LooseList();
			for (int i = 0; i < Count; i++) 
             	list.Add( UnwrapHelper( ((MountingPoint)this[i] ).Clone() ) ); 
			return new MountingPointList(list, readOnly);
		}
	}
}
