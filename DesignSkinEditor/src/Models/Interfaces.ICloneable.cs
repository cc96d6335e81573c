/*
 * A copy contract that returns a typed T instead of an object.
 */
using System;

namespace DesignSkinEditor.Models
{
    public interface ICloneable<T>
    {
        T GetCopy();
    }
}
