using System;
using System.Collections.Generic;
using System.Drawing;

namespace QuareTix.Diwa
{
    // ein sehr einfacher Hashcode, der Unterschiede in den einzelnen zu werte hinzugefuegten Bytes verstaerkt
    // sobald also ein Bit sich aendern sollte, wird die Checksumme eine andere...
    internal class ConfigurationChecksum
    {
        /// <summary>
        /// The order of Add calls matters. Each step multiplies by 397 and relies on Int32 wrapping
        /// on overflow.
        /// </summary>
        internal Int32 Value;
        internal ConfigurationChecksum( int seed )
        {
            Value = seed;
        }
        internal ConfigurationChecksum Add( List<String> value )
        {
            // Strings are folded in list order with no separator, so ["a","b"] gives the same
            // value as ["ab"].
            value.ForEach( x => Add( x ) );
            return this;
        }
        internal ConfigurationChecksum Add( String value )
        {
            foreach( Char c in value )
            {
                Value = ( Value * 397 ) ^ c;
            }
            return this;
        }
        internal ConfigurationChecksum Add( Boolean value )
        {
            // Distinct constants keep true and false apart, and apart from plain 0 and 1.
            Value = ( Value * 397 ) + ( value ? 1231 : 1237 );
            return this;
        }
        internal ConfigurationChecksum Add( Int32 value )
        {
            Value = ( Value * 397 ) + value;
            return this;
        }
        internal ConfigurationChecksum Add( Color value )
        {
            // The colour is folded in as its single ARGB Int32.
            return Add( value.ToArgb() );
        }
        public override String ToString()
        {
            return Value.ToString();
        }
    }
}
