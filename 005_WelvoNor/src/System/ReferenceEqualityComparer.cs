/*
 * Compares objects by reference, since == on object operands ignores operator overloads and Equals
 * overrides; null hashes to zero.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace System
{
    public class ReferenceEqualityComparer : EqualityComparer<object>
    {
        public override bool Equals(object x, object y)
        {
            return x == y;
        }
        
        public override int GetHashCode(object obj)
        {
            if (obj == null) return 0;
            return obj.GetHashCode();
        }
    }
}
