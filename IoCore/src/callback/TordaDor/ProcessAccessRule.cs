/*
 * Exposes engine-side FlagRecord objects as ProcessAccessRule values and as lists of them. A rule
 * reads the access rights, the child-process flag, the process ID and the process name from four
 * record accessors, turning VaultException into TordaDorException. ProcessAccessRuleList keeps raw
 * records in an inner IList and converts at its boundary: rules going in are unwrapped, and
 * records coming out are wrapped in new ProcessAccessRule objects. ProcessAccessRuleEnumerator
 * does the outgoing conversion for typed enumeration. When the read-only flag given at
 * construction is set, every mutating list call throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using VaultInterop;
using g = VaultInterop;

namespace callback.TordaDor {
    #region ProcessAccessRule class

    /// <summary>
    ///  Specifies what applications may access the base vault file.
    /// </summary>
    [TypeConverter( typeof( ExpandableObjectConverter ))] 
    public class ProcessAccessRule: ICloneable, IDisposable, g.IDescribable {
        /// <summary>
        /// The single piece of state. All four properties, Clone and the descriptive methods read
        /// through it, and Dispose sets it to null.
        /// </summary>
        private g.FlagRecord obj;

        /// <summary>
        ///  Creates an instance of ProcessAccessRule class.
        /// </summary>
        internal ProcessAccessRule( g.FlagRecord obj ) {
            // Stores the record without copying it. The list creates a new rule around the same
            // record on each element read, so several rules can share one record.
            this.obj = obj;
        }
    
        /// <summary> Obtains the internal <see cref="g.FlagRecord">object</see> encapsulated by this instance. </summary>
        internal g.FlagRecord Unwrap() { 
            // Called by the list's Unwrap so that the inner list stores and compares raw records,
            // never the wrapper objects.
            return obj; 
        }

        /// <summary> Retrieves the file access rights for the specified process. </summary>
        /// <value> A combination of file access flags. </value> 
        [DefaultValue( 0 )]
        public int DesiredAccess {
            get {
                try{ 				
                    // The access rights come from the record's integer value. The result is a bit
                    // combination, so individual rights are tested with bitwise AND rather than
                    // with equality.
                    return obj.GetIntValue(); 
                }
                catch( g.VaultException o ){
                    // Engine exceptions are turned into the public TordaDorException type.
                    throw new TordaDorException( o );
                }
            }
        }
        
        /// <summary> Retrieves whether the rule applies only to the specified process or to its child processes as well. </summary>
        /// <value> True to apply to the process and its children; false to apply only to the process. </value> 
        [DefaultValue( false )]
        public bool IncludeChildren {
            get {
                try{ 				
                    // The child-process flag comes from the record's boolean accessor.
                    // DefaultValue(false) is metadata for designers and serializers, not a
                    // fallback when the record cannot be read.
                    return obj.GetFlag(); 
                }
                catch( g.VaultException o ){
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
                    // Read through GetOtherInt, while DesiredAccess reads GetIntValue, so the two
                    // integers come from separate accessors of the same record.
                    return obj.GetOtherInt(); 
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
                    // The process name is the record's string value. An OpenFile, by contrast,
                    // takes its process name from the secondary text.
                    return obj.GetStringValue(); 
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
            // The record is disposed only when it implements IDisposable. Clearing the field
            // afterwards makes a repeated Dispose call a no-op.
            if( obj != null && obj is IDisposable ){
                ((IDisposable)obj).Dispose();
            }
            // Once the field is null, the getters fail with NullReferenceException. That exception
            // is not a VaultException, so it reaches the caller as is rather than as
            // TordaDorException.
            obj = null;
        }

        /// <summary>
        ///  Creates a copy of the object.
        /// </summary>
        public object Clone() {
            // The result wraps the record returned by CopyRecord, cast to FlagRecord. A different
            // return type throws InvalidCastException.
            return new ProcessAccessRule( (g.FlagRecord)obj.CopyRecord() );
        }

        /// <summary>
        /// Kept out of IntelliSense. Delegates to the record when it implements IDescribable and
        /// otherwise yields an empty array rather than null.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public string[] GetDescriptiveProps() {
            return this.obj is g.IDescribable ? ((g.IDescribable)this.obj).GetDescriptiveProps() : new string[0];
        }
        /// <summary>
        /// True only when the record implements IDescribable and its own GetShouldSerialize returns
        /// true.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public bool GetShouldSerialize() {
            return this.obj is g.IDescribable && ((g.IDescribable)this.obj).GetShouldSerialize();
        }
    }
    #endregion

    #region ProcessAccessRuleList class

    /// <summary>
    /// A typed list over raw FlagRecord objects. The object-typed members accept either a
    /// ProcessAccessRule or a bare record, because Unwrap lets records pass through.
    /// </summary>
    public sealed class ProcessAccessRuleList: ICloneable, IList<ProcessAccessRule>, IList {
        /// <summary>
        /// Contains records, not wrappers. It is the exact list handed to the constructor, so other
        /// holders of that list see every change made through this one.
        /// </summary>
        private IList m_List;
        // note: this field denotes whether the current instance is read-only or not.
        private bool readOnly;

        internal ProcessAccessRuleList( IList list, bool readOnly ) {
            m_List = list;
            this.readOnly = readOnly;
        }

        public void Add( ProcessAccessRule value ) {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            // Adds the rule's record. Later reads of that index return a new ProcessAccessRule
            // around the record, not the instance passed here.
            m_List.Add( UnwrapHelper( value ));
        }
    
        public bool Contains( ProcessAccessRule value ) {
            // Matching is done on the unwrapped record. A rule obtained from an earlier read
            // therefore matches its stored element, even though the wrapper object differs.
            return (m_List.Contains( UnwrapHelper( value )));
        }
    
        public int IndexOf( ProcessAccessRule value ) {
            return m_List.IndexOf( UnwrapHelper( value ));
        }
    
        public void Insert( int index, ProcessAccessRule value ) {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            m_List.Insert( index, UnwrapHelper( value ));
        }
    
        public bool Remove( ProcessAccessRule value ) {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            // The check runs before removal so the method can report success. With one stored
            // record r, removing a wrapper of r returns true, and repeating the call returns false
            // because nothing is left.
            bool rv = m_List.Contains( UnwrapHelper( value ));
            m_List.Remove( UnwrapHelper( value ));
            return rv;
        }
    
        public void CopyTo( ProcessAccessRule[] array, int index ) {
            IEnumerator enumerator = this.GetEnumerator();
            // Copying ends once the array is full rather than throwing. For example, 4 rules
            // copied into an array of length 2 from index 0 fill both slots with rules 0 and 1,
            // and rules 2 and 3 are left out.
            while( enumerator.MoveNext() && index < array.Length ){
                // Items arrive already wrapped from the typed enumerator. WrapHelper hands each
                // ProcessAccessRule back unchanged because Wrap returns existing rules as is.
                array.SetValue( WrapHelper( enumerator.Current ), index++ ); 
            }
        }
        
        public IEnumerator<ProcessAccessRule> GetEnumerator(){
            // Each raw record is converted into a ProcessAccessRule only when the caller reads
            // Current.
            return ( IEnumerator<ProcessAccessRule> )( new ProcessAccessRuleEnumerator( m_List.GetEnumerator(), new g.ObjectConverter( Wrap )));
        }
        
        public int Add( object value ) {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            // The returned index is whatever the inner list reports for the stored record.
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
                // Creates a new wrapper on every read, so comparing two reads by reference gives
                // false. A null slot returns null.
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
            // Enumerates the raw records directly and wraps each one, with the same stop-when-full
            // behaviour as the typed overload.
            IEnumerator enumerator = m_List.GetEnumerator();
            while( enumerator.MoveNext() && index < array.Length ){
                array.SetValue( WrapHelper( enumerator.Current ), index++ ); 
            }
        }
    
        private static object Wrap( object o ) {
            // A value that is neither a ProcessAccessRule nor a FlagRecord makes this cast throw
            // InvalidCastException.
            return (o is ProcessAccessRule) ? o : new ProcessAccessRule( (g.FlagRecord)o );
        }
        
        private static object Unwrap( object o ) {
            // A FlagRecord is returned as is. Anything else must be a ProcessAccessRule, or the
            // cast throws InvalidCastException.
            return (o is g.FlagRecord) ? o : ((ProcessAccessRule)o).Unwrap();
        }
        
        private object WrapHelper( object o ) {
            // Null is passed through without calling Wrap, so null elements read back as null.
            return o != null ? Wrap( o ) : null;
        }
        
        private object UnwrapHelper( object o ) {
            // Null arguments are forwarded as null, so Contains, IndexOf and the mutators hand
            // null straight to the inner list.
            return o != null ? Unwrap( o ) : null;
        }
    
        #region CollectionBase correspondents
        public int Count {
            get {
                return m_List.Count;
            }
        }
        int ICollection<ProcessAccessRule>.Count {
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
        public void AddRange( ProcessAccessRuleList coll ) {
            foreach( ProcessAccessRule item in coll ){
                // Cloning each source rule means this list stores CopyRecord results instead of
                // the source's records. A read-only target throws on the first item, while an
                // empty source adds nothing and throws nothing.
                this.Add( (ProcessAccessRule)item.Clone() );
            }
        }
        public void Clear() {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            m_List.Clear();
        }
        void IList.Clear() {
            this.Clear();
        }
        void ICollection<ProcessAccessRule>.Clear() {
            this.Clear();
        }
        public bool IsFixedSize {
            // Taken from the inner list and unrelated to the read-only flag.
            get {
                return m_List.IsFixedSize;
            }
        }
        public bool IsReadOnly {
            get {
                // Only the constructor's flag decides this. The inner list's own IsReadOnly is
                // never consulted.
                return readOnly;
            }
        }
        bool ICollection<ProcessAccessRule>.IsReadOnly {
            get {
                return this.IsReadOnly;
            }
        }
        bool IList.IsReadOnly {
            get {
                return this.IsReadOnly;
            }
        }
        public void RemoveAt( int index ) {
            if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
            m_List.RemoveAt( index );
        }
        void IList<ProcessAccessRule>.RemoveAt( int index ) {
            this.RemoveAt( index );
        }
        void IList.RemoveAt( int index ) {
            this.RemoveAt( index );
        }
        public ProcessAccessRule this[ int index ] {
            get {
                return (ProcessAccessRule)WrapHelper( m_List[ index ] );
            }
            set {
                if( readOnly ){ throw new NotSupportedException( "Operation prohibited: list is read-only." ); }
                m_List[ index ] = UnwrapHelper( value );
            }
        }
        IEnumerator IEnumerable.GetEnumerator(){
            // The non-generic path wraps through WrappingEnumerator with the same converter, so
            // foreach over IEnumerable also yields ProcessAccessRule objects.
            return (IEnumerator)( new g.WrappingEnumerator( m_List.GetEnumerator(), new g.ObjectConverter( Wrap )));
        }
        public object Clone() {
            IoCore.LooseList coll = new IoCore.LooseList();
            // The loop has no body. Its increment clause reads rule i through the indexer, clones
            // it, stores the clone's record in the new list and advances i until Count is reached.
            for( int i = 0; i < this.Count; coll.Add( UnwrapHelper( this[ i++ ].Clone() ) ) );
            // The clone inherits the read-only flag, so the copy of a read-only list cannot be
            // modified either.
            return new ProcessAccessRuleList( coll, this.readOnly );
        }
        #endregion
    }

    #endregion

    #region ProcessAccessRuleEnumerator class

    /// <summary>
    /// A typed enumerator over raw FlagRecord items. It converts each item through the given
    /// converter whenever Current is read.
    /// </summary>
    public class ProcessAccessRuleEnumerator : IEnumerator<ProcessAccessRule> {
        private IEnumerator m_Enumerator;
        private g.ObjectConverter Wrap;

        internal ProcessAccessRuleEnumerator( IEnumerator enumerator, g.ObjectConverter wrap ) {
            m_Enumerator = enumerator;
            Wrap = wrap;
        }
        protected Object WrapHelper(Object o) {
            if( o != null ){
                return Wrap( o );
            }
            
            return null;
        }

        public ProcessAccessRule Current {
            get {
                // The converter's result is cast, so any converter output other than a
                // ProcessAccessRule throws InvalidCastException.
                return (ProcessAccessRule)WrapHelper( m_Enumerator.Current );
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
        /// Releases only the reference. After this call, MoveNext, Reset and Current must not be
        /// used.
        /// </summary>
        public void Dispose() {
            m_Enumerator = null;
        }
    }

    #endregion
}
