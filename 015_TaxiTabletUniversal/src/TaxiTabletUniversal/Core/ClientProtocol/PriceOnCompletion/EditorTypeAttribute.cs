/*
 * Class attribute that pairs an editor type with the instance type it edits. AllowMultiple lets
 * one class carry several such pairs, each exposed read-only.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class EditorTypeAttribute : Attribute
    {
        Type _editorType;
        Type _instanceType;

        public EditorTypeAttribute(Type editorType, Type instanceType)
        {
            _editorType = editorType;
            _instanceType = instanceType;
        }

        public Type EditorType => _editorType;

        public Type InstanceType => _instanceType;
    }
}
