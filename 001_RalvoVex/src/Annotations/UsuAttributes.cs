/*
 * Declares three internal attributes: a marker with no data, one that carries a byte array and one
 * that carries a single byte. The two data attributes are tagged with the marker, may appear at
 * most once on a target and are not inherited by derived types.
 */
using System;

namespace Annotations {
    #region Utilidades comunes

    [Marker()]
    internal sealed class MarkerAttribute : Attribute {
        public MarkerAttribute() {
            
        }
    }

	[Marker()]
    [AttributeUsage(     AttributeTargets.Class
                        | AttributeTargets.Property
                        | AttributeTargets.Field
                        | AttributeTargets.Event
                        | AttributeTargets.Parameter
                        | AttributeTargets.ReturnValue
                        | AttributeTargets.GenericParameter
                      , AllowMultiple = false
                      , Inherited = false)]
    internal sealed class BinaryPayloadAttribute : Attribute {
        public readonly byte[] Payload;

        /// <summary>
        /// Wraps the single byte in a one-element array, so 5 becomes { 5 } and readers of Payload
        /// deal with one shape.
        /// </summary>
        public BinaryPayloadAttribute(byte value) {
            Payload = new byte[] { value };
        }

        /// <summary>
        /// Stores the given array reference as is, with no copy and no null check.
        /// </summary>
        public BinaryPayloadAttribute(byte[] payload) {
            Payload = payload;
        }
    }

    [Marker()]
    [AttributeUsage(     AttributeTargets.Class
	                    | AttributeTargets.Struct
	                    | AttributeTargets.Method
                        | AttributeTargets.Interface
                        | AttributeTargets.Delegate
                      , AllowMultiple = false
                      , Inherited = false)]
    internal sealed class ByteValueAttribute : Attribute {
        public readonly byte Value;

        public ByteValueAttribute(byte value) {
            Value = value;
        }
    }
    #endregion
}
