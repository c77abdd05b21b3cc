/*
 * Plain data holder with thirteen nullable fields, each exposed through a get/set property, and a
 * ToString that prints all of them in one line.
 */
namespace com.eldenix.www.entity
{
    //体测年龄段成绩
    class Agescoretemplets
    {
        /// <summary>
        /// The numbers are nullable so that an unset value stays null instead of defaulting to 0.
        /// Each lower and top pair is stored independently, and nothing here checks their order.
        /// </summary>
        private int? id;
        private int? itemId;
        private float? lowerAge;
        private float? topAge;
        private string sex;
        private float? lowerScore;
        private float? topScore;
        private float? lowerWeight;
        private float? topWeight;
        private float? grade;
        private string rank;
        private string result;
        private string ES;

        /// <summary>
        /// Null fields print as nothing, so an object with only id 4 set starts with
        /// "Agescoretemplets [id=4, itemId=, lowerAge=". The ES value is labelled ES here even
        /// though its property is named P_ES.
        /// </summary>
        public override string ToString()
        {
            return "Agescoretemplets [id=" + id + ", itemId=" + itemId + ", lowerAge=" + lowerAge + ", topAge=" + topAge + ", sex=" + sex + ", lowerScore=" + lowerScore
                    + ", topScore=" + topScore + ", lowerWeight=" + lowerWeight + ", topWeight=" + topWeight + ", grade=" + grade + ", rank=" + rank + ", result=" + result + ", ES=" + ES + "]";
        }

        public int? Id
        {
            get { return id; }
            set { id = value; }
        }
        public int? ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }
        public float? LowerAge
        {
            get { return lowerAge; }
            set { lowerAge = value; }
        }
        public float? TopAge
        {
            get { return topAge; }
            set { topAge = value; }
        }
        public string Sex
        {
            get { return sex; }
            set { sex = value; }
        }
        public float? LowerScore
        {
            get { return lowerScore; }
            set { lowerScore = value; }
        }
        public float? TopScore
        {
            get { return topScore; }
            set { topScore = value; }
        }
        public float? LowerWeight
        {
            get { return lowerWeight; }
            set { lowerWeight = value; }
        }
        public float? TopWeight
        {
            get { return topWeight; }
            set { topWeight = value; }
        }
        public float? Grade
        {
            get { return grade; }
            set { grade = value; }
        }
        public string Rank
        {
            get { return rank; }
            set { rank = value; }
        }
        public string Result
        {
            get { return result; }
            set { result = value; }
        }
        /// <summary>
        /// Reads and writes the ES field under the name P_ES; because the field and property names
        /// differ, any lookup by property name must use P_ES.
        /// </summary>
        public string P_ES
        {
            get { return ES; }
            set { ES = value; }
        }
    }
}
