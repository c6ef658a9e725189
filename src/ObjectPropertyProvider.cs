/*
 * Reads a value by reflection from the public property of TObject whose name matches exactly.
 * Parameter values are ignored, and an unknown name gives null.
 */
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder
{
    public class ObjectPropertyProvider<TObject> : IAttributeValueProvider<TObject>
    {
        public object Lookup(string name, IReadOnlyList<object> parameterValues, TObject context)
        {
            var property = typeof(TObject).GetProperty(name);
            return property != null ? property.GetValue(context) : null;
        }
    }
}
