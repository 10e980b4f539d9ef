using System;
using System.Collections.Generic;

namespace PRIVOMEX.BLL.Links
{
    /// <summary>
    /// The field links are sorted on. Links carry no category of their own: their group is
    /// whether they are active, the only division the site makes of them.
    /// </summary>
    public enum CompareField
    {
        Group
    }

    public enum CompareType
    {
        Ascending,
        Descending
    }

    /// <summary>
    /// Orders links on a field, ascending or descending (with Group descending the active links
    /// come first).
    /// </summary>
    public class LinkComparer : IComparer<Links>
    {
        private CompareField _field;
        private CompareType _type;

        public LinkComparer(CompareField field, CompareType type)
        {
            _field = field;
            _type = type;
        }

        public int Compare(Links x, Links y)
        {
            int result = 0;
            if (_field == CompareField.Group)
                result = x.IsActive.CompareTo(y.IsActive);
            return _type == CompareType.Descending ? -result : result;
        }
    }
}
