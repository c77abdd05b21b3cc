/*
 * Holds an item name and an item weight, both kept as strings, which can be set through the
 * two-argument constructor or through the properties.
 */
namespace com.eldenix.www.entity
{
    class Customitem
    {
        public Customitem()
        {
        }
        public Customitem(string itemName, string itemWeight)
        {
            this.itemName = itemName;
            this.itemWeight = itemWeight;
        }

        //项目名称
        private string itemName;
        //项目权重
        private string itemWeight;

        public override string ToString()
        {
            // String concatenation turns a null field into empty text, so an unset item prints as
            // a label with nothing after it.
            return "itemName：" + this.itemName + ",itemWeight：" + this.itemWeight;
        }

        public string ItemName { get => itemName; set => itemName = value; }
        public string ItemWeight { get => itemWeight; set => itemWeight = value; }

    }
}
