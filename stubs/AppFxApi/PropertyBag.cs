// Stand-in for the framework's property bag: named values, null where a name is unset.
using System.Collections.Generic;

namespace DVDVideoSoft.AppFxApi
{
    public class PropertyBag : Dictionary<object, object>
    {
        public new object this[object name]
        {
            get { return TryGetValue(name, out object value) ? value : null; }
            set { base[name] = value; }
        }

        public void Set(object name, object value)
        {
            this[name] = value;
        }
    }
}
