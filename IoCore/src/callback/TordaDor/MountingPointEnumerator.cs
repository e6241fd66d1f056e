/*
 * Adapts a non-generic enumerator into a typed sequence of MountingPoint. MoveNext and Reset go
 * straight to the inner enumerator, while both Current getters pass the inner item through the
 * converter given at construction. The conversion therefore runs again on every read of Current,
 * and null items come back as null without calling the converter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VaultInterop;
using g = VaultInterop;

namespace callback.TordaDor {
    #region MountingPointEnumerator class

    public class MountingPointEnumerator : IEnumerator<MountingPoint> {
        private IEnumerator m_Enumerator;
        private g.ObjectConverter Wrap;

        internal MountingPointEnumerator(IEnumerator enumerator, g.ObjectConverter wrap) {
            m_Enumerator = enumerator;
            Wrap = wrap;
        }
        protected Object WrapHelper(Object o) {
            if (o != null) {
                return Wrap(o);
            }

            return null;
        }

        public MountingPoint Current {
            get {
                return (MountingPoint)WrapHelper(m_Enumerator.Current);
            }
        }
        object IEnumerator.Current {
            get {
                return WrapHelper(m_Enumerator.Current);
            }
        }
    
        public bool MoveNext() {
            return m_Enumerator.MoveNext();
        }

        public void Reset() {
            m_Enumerator.Reset();
        }

        /// <summary>
        /// Only clears the reference to the inner enumerator, so the enumerator must not be used
        /// after this call.
        /// </summary>
        public void Dispose() {
            m_Enumerator = null;
        }
    }

    #endregion
}
