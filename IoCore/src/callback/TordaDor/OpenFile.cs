/*
 * Exposes engine-side NamedRecord objects as OpenFile values and as lists of them. OpenFile holds
 * one record and reads the name, process ID and process name from three record accessors, turning
 * VaultException into TordaDorException. OpenFileList stores raw records in an inner IList and
 * converts at its boundary: values going in are unwrapped to their record, and records coming out
 * are wrapped in a new OpenFile. OpenFileEnumerator does the same outgoing conversion for typed
 * enumeration. When the read-only flag set at construction is on, every mutating list call throws
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using VaultInterop;
using g = VaultInterop;

namespace callback.TordaDor {
    #region OpenFile class

    /// <summary>
    ///  Represents a file that is opened by a process.
    /// </summary>
    [TypeConverter( typeof( ExpandableObjectConverter ))] 
    public class OpenFile: ICloneable, IDisposable, g.IDescribable {
        /// <summary>
        /// This is the only state. Every property, Clone and the descriptive methods read through
        /// it, and Dispose sets it to null.
        /// </summary>
        private g.NamedRecord obj;

        /// <summary>
        ///  Creates an instance of OpenFile class.
        /// </summary>
        internal OpenFile( g.NamedRecord obj ) {
            // Keeps the given record as is. Lists call this through their Wrap converter each time
            // an element is read, so several OpenFile instances may share one record.
            this.obj = obj;
        }
    
        /// <summary> Obtains the internal <see cref="g.NamedRecord">object</see> encapsulated by this instance. </summary>
        internal g.NamedRecord Unwrap() { 
            // Used by the list's Unwrap so that stored elements and comparisons work on the raw
            // record rather than on the wrapper.
            return obj; 
        }

        /// <summary> Retrieves the name. </summary>
        /// <value> The name of the file. </value> 
        [DefaultValue( "" )]
        public string Name {
            get {
                try{ 				
                    return obj.GetStringValue(); 
                }
                catch( g.VaultException o ){
                    // Engine exceptions are rethrown as TordaDorException so callers only see the
                    // public exception type.
                    throw new TordaDorException( o );
                }
            }
        }
        
        /// <summary> Retrieves the process identifier. </summary>
        /// <value> The ID of the process. </value> 
        [DefaultValue( 0 )]
        public int ProcessId {
            get {
                try{ 				
                    // The process ID comes from the record's integer accessor. DefaultValue(0) is
                    // only metadata for designers and serializers and is not returned as a
                    // fallback.
                    return obj.GetIntValue(); 
                }
                catch( g.VaultException o ){
                    throw new TordaDorException( o );
                }
            }
        }
        
        /// <summary> Retrieves the process name. </summary>
        /// <value> The name of the process. </value> 
        [DefaultValue( "" )]
        public string ProcessName {
            get {
                try{ 				
                    // The process name is the record's secondary text, while Name reads the
                    // primary string value.
                    return obj.GetSecondaryText(); 
                }
                catch( g.VaultException o ){
                    throw new TordaDorException( o );
                }
            }
        }
        
        /// <summary>
        ///  Releases resources allocated by the underlying native component
        /// </summary>
        public void Dispose() {
            // Disposes the record only if it implements IDisposable. Either way the reference is
            // cleared, so a second Dispose does nothing.
            if( obj != null && obj is IDisposable ){
                ((IDisposable)obj).Dispose();
            }
            // After this, the getters and Clone have no record to read. The resulting
            // NullReferenceException is not a VaultException, so it is not turned into
            // TordaDorException.
            obj = null;
        }

        /// <summary>
        ///  Creates a copy of the object.
        /// </summary>
        public object Clone() {
            // Wraps whatever CopyRecord returns, cast to NamedRecord. If CopyRecord returns
            // another type, the cast throws InvalidCastException.
            return new OpenFile( (g.NamedRecord)obj.CopyRecord() );
        }

        /// <summary>
        /// Hidden from IntelliSense. Forwards to the record when it implements IDescribable and
        /// otherwise returns an empty array.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public string[] GetDescriptiveProps() {
            return this.obj is g.IDescribable ? ((g.IDescribable)this.obj).GetDescriptiveProps() : new string[0];
        }
        /// <summary>
        /// Returns false unless the record implements IDescribable and itself reports true.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public bool GetShouldSerialize() {
            return this.obj is g.IDescribable && ((g.IDescribable)this.obj).GetShouldSerialize();
        }
    }
    #endregion

    #region OpenFileList class

    /// <summary>
    /// A typed view over a list of raw NamedRecord objects. Through the Wrap and Unwrap converters,
    /// the object-typed members accept either an OpenFile or a bare record.
    /// </summary>
    public sealed class OpenFileList: ICloneable, IList<OpenFile>, IList {
        /// <summary>
        /// Holds records, not OpenFile wrappers. The constructor stores the passed list itself, so
        /// changes made here are visible to any other holder of that list.
        /// </summary>
        private IList m_List;
        // note: this field denotes whether the current instance is read-only or not.
        private bool readOnly;

        internal OpenFileList( IList list, bool readOnly ) {
            m_List = list;
            this.readOnly = readOnly;
        }

        public void Add( OpenFile value ) {
            // Stores the underlying record. Reading that index later yields a new OpenFile around
            // the same record, not this instance.
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            m_List.Add( UnwrapHelper( value ));
        }
    
        public bool Contains( OpenFile value ) {
            // The comparison is done on records. A wrapper from an earlier indexer read therefore
            // still matches the stored element, even though it is a different OpenFile object.
            return (m_List.Contains( UnwrapHelper( value )));
        }
    
        public int IndexOf( OpenFile value ) {
            return m_List.IndexOf( UnwrapHelper( value ));
        }
    
        public void Insert( int index, OpenFile value ) {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            m_List.Insert( index, UnwrapHelper( value ));
        }
    
        public bool Remove( OpenFile value ) {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            // Membership is checked before removing, so the result reports whether anything was
            // there. For a list holding record r, the first Remove of a wrapper of r returns true
            // and empties the list, and a second call returns false.
            bool rv = m_List.Contains( UnwrapHelper( value ));
            m_List.Remove( UnwrapHelper( value ));
            return rv;
        }
    
        public void CopyTo( OpenFile[] array, int index ) {
            IEnumerator enumerator = this.GetEnumerator();
            // Stops when the array is full instead of throwing. For example, 5 items copied into
            // an array of length 3 from index 1 fill slots 1 and 2 with items 0 and 1, and the
            // remaining items are skipped.
            while( enumerator.MoveNext() && index < array.Length ){
                // The typed enumerator already yields OpenFile objects. WrapHelper passes them
                // through unchanged because Wrap returns an existing OpenFile as is.
                array.SetValue( WrapHelper( enumerator.Current ), index++ ); 
            }
        }
        
        public IEnumerator<OpenFile> GetEnumerator(){
            // The converter turns each raw record into an OpenFile at the moment the caller reads
            // Current.
            return ( IEnumerator<OpenFile> )( new OpenFileEnumerator( m_List.GetEnumerator(), new g.ObjectConverter( Wrap )));
        }
        
        public int Add( object value ) {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            // Returns whatever index the inner list reports for the added record.
            return m_List.Add( UnwrapHelper( value ));
        }
    
        public bool Contains( object value ) {
            return m_List.Contains( UnwrapHelper( value ));
        }
    
        public int IndexOf( object value ) {
            return m_List.IndexOf( UnwrapHelper( value ));
        }
    
        public void Insert( int index, object value ) {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            m_List.Insert( index, UnwrapHelper( value ));
        }
    
        object IList.this[ int index ] {
            get {
                // Wraps on every read, so each call returns a new OpenFile, and a null slot gives
                // null.
                return WrapHelper( m_List[ index ]);
            }
            set {
                if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
                m_List[ index ] = UnwrapHelper( value );
            }
        }
        
        public void Remove( object value ) {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            m_List.Remove( UnwrapHelper( value ));
        }
    
        public void CopyTo( Array array, int index ) {
            // Reads raw records straight from the inner list and wraps each one. It uses the same
            // stop-when-full rule as the typed CopyTo.
            IEnumerator enumerator = m_List.GetEnumerator();
            while( enumerator.MoveNext() && index < array.Length ){
                array.SetValue( WrapHelper( enumerator.Current ), index++ ); 
            }
        }
    
        private static object Wrap( object o ) {
            // Any value that is neither an OpenFile nor a NamedRecord fails the cast with
            // InvalidCastException.
            return (o is OpenFile) ? o : new OpenFile( (g.NamedRecord)o );
        }
        
        private static object Unwrap( object o ) {
            // Records pass through unchanged. Any other value is cast to OpenFile, so an unrelated
            // type throws InvalidCastException.
            return (o is g.NamedRecord) ? o : ((OpenFile)o).Unwrap();
        }
        
        private object WrapHelper( object o ) {
            // Nulls bypass the converters, so a null element or argument is stored and returned as
            // null.
            return o != null ? Wrap( o ) : null;
        }
        
        private object UnwrapHelper( object o ) {
            return o != null ? Unwrap( o ) : null;
        }
    
        #region CollectionBase correspondents
        public int Count {
            get {
                return m_List.Count;
            }
        }
        int ICollection<OpenFile>.Count {
            get {
                return this.Count;
            }
        }
        int ICollection.Count {
            get {
                return this.Count;
            }
        }
        public bool IsSynchronized {
            get {
                return m_List.IsSynchronized;
            }
        }
        public object SyncRoot {
            get {
                return m_List.SyncRoot;
            }
        }
        public void AddRange( OpenFileList coll ) {
            // Each item is cloned before it is added, so this list holds the records produced by
            // CopyRecord rather than the source list's own elements. If this list is read-only,
            // the first Add throws; an empty source throws nothing.
            foreach( OpenFile item in coll ){
                this.Add( (OpenFile)item.Clone() );
            }
        }
        public void Clear() {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            m_List.Clear();
        }
        void IList.Clear() {
            this.Clear();
        }
        void ICollection<OpenFile>.Clear() {
            this.Clear();
        }
        public bool IsFixedSize {
            get {
                // Reports the inner list's setting, independent of the read-only flag.
                return m_List.IsFixedSize;
            }
        }
        public bool IsReadOnly {
            get {
                // Reflects only the flag passed to the constructor. The inner list's own read-only
                // state is not consulted.
                return readOnly;
            }
        }
        bool IList.IsReadOnly {
            get {
                return this.IsReadOnly;
            }
        }
        bool ICollection<OpenFile>.IsReadOnly {
            get {
                return this.IsReadOnly;
            }
        }
        public void RemoveAt( int index ) {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            m_List.RemoveAt( index );
        }
        void IList<OpenFile>.RemoveAt( int index ) {
            this.RemoveAt( index );
        }
        void IList.RemoveAt( int index ) {
            this.RemoveAt( index );
        }
        public OpenFile this[ int index ] {
            get {
                return (OpenFile)WrapHelper( m_List[ index ] );
            }
            set {
                if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
                m_List[ index ] = UnwrapHelper( value );
            }
        }
        IEnumerator IEnumerable.GetEnumerator(){
            // Non-generic enumeration uses WrappingEnumerator with the same Wrap converter, so it
            // yields OpenFile objects just as the typed enumerator does.
            return (IEnumerator)( new g.WrappingEnumerator( m_List.GetEnumerator(), new g.ObjectConverter( Wrap )));
        }
        public object Clone() {
            IoCore.LooseList coll = new IoCore.LooseList();
            // The loop has no body. Its increment clause reads item i through the indexer, clones
            // it, unwraps the clone back to a record for storage and advances i.
            for( int i = 0; i < this.Count; coll.Add( UnwrapHelper( this[ i++ ].Clone() ) ) );
            // The copy keeps the read-only flag, so cloning a read-only list gives another
            // read-only list.
            return new OpenFileList( coll, this.readOnly );
        }
        #endregion
    }

    #endregion

    #region OpenFileEnumerator class

    /// <summary>
    /// A typed enumerator over raw records that wraps each item when Current is read.
    /// </summary>
    public class OpenFileEnumerator : IEnumerator<OpenFile> {
        private IEnumerator m_Enumerator;
        private g.ObjectConverter Wrap;

        internal OpenFileEnumerator( IEnumerator enumerator, g.ObjectConverter wrap ) {
            m_Enumerator = enumerator;
            Wrap = wrap;
        }
        protected Object WrapHelper(Object o) {
            if( o != null ){
                return Wrap( o );
            }
            
            return null;
        }

        public OpenFile Current {
            get {
                // Casts the converter's result, so a converter that returns anything other than an
                // OpenFile throws InvalidCastException here.
                return (OpenFile)WrapHelper( m_Enumerator.Current );
            }
        }
        object IEnumerator.Current {
            get {
                return WrapHelper( m_Enumerator.Current );
            }
        }
    
        public bool MoveNext() {
            return m_Enumerator.MoveNext();
        }

        public void Reset() {
            m_Enumerator.Reset();
        }

        /// <summary>
        /// Only drops the reference to the inner enumerator, which must not be used afterwards.
        /// </summary>
        public void Dispose() {
            m_Enumerator = null;
        }
    }

    #endregion
}
