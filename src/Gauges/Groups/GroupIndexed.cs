/*
 * Pairs a group with an integer position; both values are fixed once constructed.
 */
namespace Zenderen.Gauges.Groups
{
    public class GroupIndexed
    {
        public int ix { get; private set; }
        public GroupBasic group { get; private set; }

        public GroupIndexed(int ix, GroupBasic group)
        {
            this.ix = ix;
            this.group = group;
        }
    }
}
