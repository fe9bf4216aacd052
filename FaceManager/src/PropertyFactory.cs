/*
 * Turns a skin type attribute into a setter instance by name. For example, "Font" becomes
 * FaceManager.PropertyLoad.FontPropertySet.
 */
using System;
using System.Reflection;

namespace FaceManager
{
    class PropertyFactory
    {
        public static IPropertySet GetPropertySetFuc(string typeName)
        {
            string typeFullName = "FaceManager.PropertyLoad." + typeName + "PropertySet";
            // Without an assembly name, Type.GetType searches only this assembly and mscorlib. A
            // new instance is built on every call.
            Type pSetType = Type.GetType(typeFullName);
            ConstructorInfo cInfo = pSetType.GetConstructor(Type.EmptyTypes);
            return (IPropertySet)cInfo.Invoke(null);
        }
    }
}
