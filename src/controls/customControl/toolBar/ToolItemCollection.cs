/*
 * A List of ToolItem bound to the ToolBar given at construction, adding a scan that finds an
 * item's position and a read that returns the entry at an index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.eldenix.www.controls.customControl.toolBar
{
    /// <summary>
    /// 代表 ToolBar 中项的集合。
    /// </summary>
    [ListBindable(false)]
    [Description("代表 ToolBar 中项的集合。")]
    class ToolItemCollection: List<ToolItem>
    {
        private ToolBar _owner=null;
        /// <summary>
        /// This is the only constructor, so each collection receives its ToolBar here. No null
        /// check is made on owner.
        /// </summary>
        public ToolItemCollection(ToolBar owner)
        {
            this._owner = owner;
        }
        /// <summary>
        /// 返回一个索引，是在范围index的索引
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int GetIndexOfRange(ToolItem item)
        {
            // -1 is the result when the list is empty or the item is absent. The scan compares
            // with == and stops at the first hit, so with duplicates the lowest index wins.
            int _index = -1;

            for (int i = 0; i < this.Count; i++)
            {
                if (item==this[i])
                {
                    _index=i;
                    break;
                }
            }

            return _index;
        }
        /// <summary>
        /// 返回指定索引处的项
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ToolItem GetItemOfRange(int index)
        {
            ToolItem _itemValue = null;

            // The List indexer throws ArgumentOutOfRangeException for an index below 0 or at or
            // past Count. A null entry comes back as null.
            if (this[index] != null && !"".Equals(this[index]))
            {
                _itemValue = this[index];
            }

            return _itemValue;
        }
    }
}
