/*
 * Extends ISerializable with a pair of methods, Serialize and Deserialize, each taking a
 * SafeSerializer.
 */
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SELLERIX {
    internal interface ISafeSerializable : ISerializable {
        void Serialize(SafeSerializer info);
        void Deserialize(SafeSerializer info);
    }
}
