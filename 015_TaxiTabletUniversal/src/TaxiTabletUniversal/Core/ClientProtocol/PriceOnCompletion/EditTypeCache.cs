/*
 * Registry that links an editor interface and an instance type to a concrete editor type, stored
 * as InstanceEditor entries. Add appends each entry to one insertion-ordered list and to two
 * lookup indexes, one keyed by instance type and one by editor interface, so the three collections
 * hold the same entries. Get scans the ordered list for a match, while GetEditorTypes and
 * GetInstanceTypes read the indexes. Add, both Get overloads and the two index readers all go
 * through the same lock object. C# locks are re-entrant, so Add can call Get while it already
 * holds that lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    public class EditTypeCache
    {
        /// <summary>
        /// Master list in insertion order. Get scans it linearly, so the order of registration
        /// decides which assignable entry wins.
        /// </summary>
        List<InstanceEditor> _instanceEditors = new List<InstanceEditor>();
        /// <summary>
        /// Index of entries by instance type, read by GetEditorTypes.
        /// </summary>
        Dictionary<Type, List<InstanceEditor>> _editorsByInstanceType = new Dictionary<Type, List<InstanceEditor>>();
        /// <summary>
        /// Index of entries by editor interface, read by GetInstanceTypes.
        /// </summary>
        Dictionary<Type, List<InstanceEditor>> _instanceTypesByEditorInterface = new Dictionary<Type, List<InstanceEditor>>();
        private object _sync = new object();

        public EditTypeCache()
        {
        }

        public static EditTypeCache Current { get; private set; }

        public void Add(Type editorInterface, Type editorType, Type instanceType)
        {
            lock (_sync)
            {
                // Duplicates are found by exact interface and instance type only, with editorType
                // ignored. A second registration of the same pair with a different editor is
                // dropped and the first one stays.
                if (Get(editorInterface, instanceType) != null)
                    return;

                var chachedItem = new InstanceEditor(editorInterface, editorType, instanceType);
                _instanceEditors.Add(chachedItem);

                List<InstanceEditor> typesList;
                // Each key gets its list on first use, and later registrations for that key add to
                // the same list object.
                if (!_editorsByInstanceType.TryGetValue(instanceType, out typesList))
                {
                    typesList = new List<InstanceEditor>();
                    _editorsByInstanceType[instanceType] = typesList;
                }
                typesList.Add(chachedItem);

                if (!_instanceTypesByEditorInterface.TryGetValue(editorInterface, out typesList))
                {
                    typesList = new List<InstanceEditor>();
                    _instanceTypesByEditorInterface[editorInterface] = typesList;
                }
                typesList.Add(chachedItem);
            }
        }

        public InstanceEditor Get(Type editorInterface, Type instanceType)
        {
            return Get(editorInterface, instanceType, false);
        }

        /// <summary>
        /// Exact matches come before assignable ones. With inherit set, the first registered base
        /// type that fits wins, in insertion order. This method takes the same lock as Add,
        /// so lookups are synchronised with writers.
        /// </summary>
        public InstanceEditor Get(Type editorInterface, Type instanceType, bool inherit)
        {
            lock (_sync)
            {
                foreach (var item in _instanceEditors)
                {
                    if (item.EditorInterface == editorInterface && item.InstanceType == instanceType)
                        return item;
                }

                if (inherit)
                {
                    foreach (var item in _instanceEditors)
                    {
                        // IsAssignableFrom accepts a registered instance type that is a base class
                        // or implemented interface of the requested type. For example, an entry
                        // for a base class answers a query for its subclass.
                        if (item.EditorInterface == editorInterface && item.InstanceType.GetTypeInfo().IsAssignableFrom(instanceType.GetTypeInfo()))
                            return item;
                    }
                }

                return null;
            }
        }

        public InstanceEditor[] GetEditorTypes(Type instanceType)
        {
            lock (_sync)
            {
                // ToArray hands back a copy, so callers cannot change the index or see later
                // additions through it. An unknown type gives an empty array rather than null.
                if (_editorsByInstanceType.TryGetValue(instanceType, out var result))
                    return result.ToArray();

                return Array.Empty<InstanceEditor>();
            }
        }

        public InstanceEditor[] GetInstanceTypes(Type editorInterface)
        {
            lock (_sync)
            {
                if (_instanceTypesByEditorInterface.TryGetValue(editorInterface, out var result))
                    return result.ToArray();

                return Array.Empty<InstanceEditor>();
            }
        }

        public class InstanceEditor
        {
            Type _editorInterface;
            Type _editorType;
            Type _instanceType;

            public InstanceEditor(Type editorInterface, Type editorType, Type instanceType)
            {
                _editorInterface = editorInterface;
                _editorType = editorType;
                _instanceType = instanceType;
            }

            public Type EditorInterface => _editorInterface;

            public Type EditorType => _editorType;

            public Type InstanceType => _instanceType;

            /// <summary>
            /// Equality uses the interface and the instance type but not EditorType, the same key
            /// Add uses to reject duplicates.
            /// </summary>
            public override bool Equals(object obj)
            {
                var item = obj as InstanceEditor;
                return item != null && item._editorInterface == this._editorInterface && item._instanceType == this._instanceType;
            }

            public override int GetHashCode()
            {
                return this._editorInterface.GetHashCode() + this._instanceType.GetHashCode();
            }
        }
    }
}
