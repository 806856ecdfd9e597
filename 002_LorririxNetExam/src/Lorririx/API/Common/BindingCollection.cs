/*
 * Exposes an existing list to data binding; edits made through the BindingList go straight into
 * the wrapped list.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 可绑定的实体集合
    /// </summary>
    public class BindingCollection<T> : BindingList<T>
    {
        public BindingCollection(IList<T> list)
            : base(list)
        {
        }
    }
}
