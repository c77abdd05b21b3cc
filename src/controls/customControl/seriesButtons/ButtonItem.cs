/*
 * Holds the state of one multi-function button: its bounds, mouse state, enabled flag and a list
 * of FunctionItem entries, with FunctionIndex picking which entry is current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using com.eldenix.www.enums;


namespace com.eldenix.www.controls.customControl.seriesButtons
{
    /// <summary>
    /// 多功能按钮项类
    /// </summary>
    [Description("表示一个多功能按钮项，也就是可以含有多个功能项。")]
    class ButtonItem
    {
        //开始：属性（为了添加描述）
        [Description("表示当前按钮项在 SeriesButtons 中的 Rectangle。")]
        internal Rectangle Rectangle { get; set; }

        [Description("表示当前按钮项的鼠标状态")]
        internal MouseState MouseState { get; set; }

        private int functionIndex = 0;
        [Description("表示当前按钮项使用的功能项‘索引’")]
        public virtual int FunctionIndex
        {
            get
            {
                return functionIndex;
            }

            set
            {
                // An out-of-range value is dropped without error and the old index is kept. With
                // an empty list no value is accepted and the index stays 0.
                if (value >= 0 && value < functionItemCollection.Count)
                {
                    functionIndex = value;
                }
            }
        }

        private bool enabled = true;
        [Description("是否使能按钮,默认为‘使能’")]
        public virtual bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// Only a getter is exposed, so callers change the list in place, and Content serialization
        /// makes the designer write out the items themselves. Removing items does not adjust
        /// FunctionIndex.
        /// </summary>
        private List<FunctionItem> functionItemCollection = new List<FunctionItem>();
        [Description("表示当前按钮项的功能项集合")]
        //设置子属性可以被设置
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public virtual List<FunctionItem> FunctionItemCollection
        {
            get
            {
                return functionItemCollection;
            }
        } //结束：属性（为了添加描述）
    }
}
