/*
 * Grades one student's physical test results and stores them. `gradeAction` is the entry point,
 * and it makes two passes over the student's items. In the first pass, `updateIndexValue`
 * recomputes each derived index item from its source items. `updateGrade` then looks up a grade,
 * rank and result for every item not yet marked graded, reading them from score template tables by
 * school grade or by age band, and the item is saved. In the second pass the item grades are
 * totalled into a weighted synthesize score and a plain sum score, ranked, and written to the
 * students row. Index formulas come from item definitions as C# expressions; `setMethod` and
 * `createCode` compile them at run time, and a static dictionary keyed by item ID caches them for
 * the life of the process.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data.OleDb;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using com.eldenix.www.entity;
using com.eldenix.www.dao;
using com.eldenix.www.tools;

namespace com.eldenix.www.biz
{
	/// <summary>
	/// Stateless apart from the static formula cache, so every call reuses formulas already
	/// compiled. A GradeFlag of "是" means an item's grade is current; "否" makes `gradeAction`
	/// regrade it on its next pass.
	/// </summary>
	internal class GradeTool
	{
        //运行过程中已确定的指数值计算公式
        private static Dictionary<int?, MethodInfo> methodInfoSet = new Dictionary<int?, MethodInfo>();

        //放在业务类中
        /// <summary>
        /// 每个学生个体评级
        /// </summary>
        public static void gradeAction(Students oneStudent, OleDbConnection globalOleDbConnection, OleDbConnection loginOleDbConnection)
        {
            // A student with no item records takes the else branch, which marks Leak as "是" and
            // clears every total and rank, both on the object and in the students row.
            if (oneStudent.Itemtemplets != null && oneStudent.Itemtemplets.Count > 0)
            {
                Dictionary<int?, Itemtemplet> itemtempletDictionary = oneStudent.Itemtemplets;
                //指数项目先生成指数值
                foreach (KeyValuePair<int?, Itemtemplet> kvp in itemtempletDictionary)
                {
                    // `updateIndexValue` must run before the GradeFlag test. When a derived index
                    // value changes, it sets GradeFlag to "否", so the new value is graded in this
                    // same pass rather than on a later call.
                    int? itemID = kvp.Key;
                    Itemtemplet itemtemplet = kvp.Value;
                    updateIndexValue(itemID, oneStudent, itemtemplet);
                    // Items already marked "是" keep their stored Grade and are not saved again.
                    // Only new or changed items cost a template lookup and a write.
                    if (!"是".Equals(itemtemplet.GradeFlag))
                    {
                        updateGrade(itemID, oneStudent, itemtemplet, globalOleDbConnection);
                        // The condition object carries only the Id of the record being saved; the
                        // updated `itemtemplet` supplies the values.
                        Itemtemplet itemtempletCondition = new Itemtemplet();
                        //本来也可以再查询一次oneStudent.Itemtemplets.get(itemID)，但太费事了
                        itemtempletCondition.Id = itemtemplet.Id;
                        ItemtempletDao.updateItemtemplet(itemtempletCondition, itemtemplet, true, loginOleDbConnection, itemID);
                    }
                }
                //开始统计相关数据
                string leakFlag = "否";
                float? synthesize = null;
                float? sumScore = null;
                string syRank = null;
                string sumRank = null;

                foreach (KeyValuePair<int?, Itemtemplet> kvp in itemtempletDictionary)
                {
                    Itemtemplet itemtemplet = kvp.Value;
                    // One abnormal item is enough to flag the whole student as "是", whatever the
                    // other items say.
                    if ("是".Equals(itemtemplet.Abnormal))
                    {
                        leakFlag = "是";
                    }
                    // An item with no Grade (no score, no matching template row, or an unknown
                    // item) adds nothing to either total. If no item has a grade, both totals stay
                    // null instead of becoming 0.
                    if (itemtemplet.Grade != null)
                    {
                        if (itemtemplet.Weight != null)
                        {
                            if (synthesize == null)
                            {
                                // Weight is a percentage. For example, Grade 80 with Weight 30
                                // adds 24, and Grade 70 with Weight 70 adds 49, giving 73.
                                synthesize = itemtemplet.Grade * itemtemplet.Weight / 100;
                            }
                            else
                            {
                                synthesize = synthesize + itemtemplet.Grade * itemtemplet.Weight / 100;
                            }
                        }
                        // sumScore adds every graded item, whether or not it has a weight.
                        if (sumScore == null)
                        {
                            sumScore = itemtemplet.Grade;
                        }
                        else
                        {
                            sumScore = sumScore + itemtemplet.Grade;
                        }
                    }
                }
                //有权重的项目和不计算总分
                if (synthesize != null)
                {
                    // The value goes through decimal so that half steps round away from zero at
                    // one decimal place. For example, 72.45 becomes 72.5, not the 72.4 that
                    // banker's rounding would give.
                    synthesize = (float)Math.Round((decimal)(float)synthesize, 1, MidpointRounding.AwayFromZero);
                }
                //资格获取者，判断结果只有及格与否 
                if (!string.IsNullOrEmpty(oneStudent.GradeId))
                {
                    // Students with a GradeId are ranked only on synthesize, and sumRank stays
                    // null. The bands are half-open: 59.9 is 不及格, 60 is 及格, 80 is 良好 and 90 is 优秀.
                    if (synthesize != null)
                    {
                        if ((float)synthesize < 60 && synthesize != null)
                        {
                            syRank = "不及格";
                        }
                        else if ((float)synthesize >= 60 && (float)synthesize < 80 && synthesize != null)
                        {
                            syRank = "及格";
                        }
                        else if ((float)synthesize >= 80 && (float)synthesize < 90 && synthesize != null)
                        {
                            syRank = "良好";
                        }
                        else if ((float)synthesize >= 90 && synthesize != null)
                        {
                            syRank = "优秀";
                        }
                    }
                }
                //其他人员，需要根据年龄、总分来判断及格与否
                else
                {
                    // Students without a GradeId are ranked on sumScore by age band, and syRank
                    // stays null. A missing birthday, a null sumScore or an age outside 20–59
                    // leaves sumRank null.
                    if (oneStudent.Birthday.HasValue)
                    {
                        if (sumScore!=null)
                        {
                            // Age is the difference in calendar years only. A birth year 20 years
                            // before the current year gives 20 even if the birthday has not come
                            // yet.
                            int studentAge = DateTime.Now.Year - oneStudent.Birthday.Value.Year;
                            if (studentAge >= 20 && studentAge <= 39)
                            {
                                // The bands meet at 23, 30 and 33, so a fractional total such as
                                // 29.5 is 合格.
                                if ((float)sumScore < 23 && sumScore != null)
                                {
                                    sumRank = "不合格";
                                }
                                else if ((float)sumScore >= 23 && (float)sumScore < 30 && sumScore != null)
                                {
                                    sumRank = "合格";
                                }
                                else if ((float)sumScore >= 30 && (float)sumScore <= 33 && sumScore != null)
                                {
                                    sumRank = "良好";
                                }
                                else if ((float)sumScore > 33 && sumScore != null)
                                {
                                    sumRank = "优秀";
                                }
                            }
                            else if (studentAge >= 40 && studentAge <= 59)
                            {
                                // Here the bands meet at 18, 24 and 26, so 23.5 is 合格.
                                if ((float)sumScore < 18 && sumScore != null)
                                {
                                    sumRank = "不合格";
                                }
                                else if ((float)sumScore >= 18 && (float)sumScore < 24 && sumScore != null)
                                {
                                    sumRank = "合格";
                                }
                                else if ((float)sumScore >= 24 && (float)sumScore <= 26 && sumScore != null)
                                {
                                    sumRank = "良好";
                                }
                                else if ((float)sumScore > 26 && sumScore != null)
                                {
                                    sumRank = "优秀";
                                }
                            }
                        }
                    }
                }
                // The results are copied onto the object as well as saved, so the caller sees the
                // same values that go into the students row.
                oneStudent.Leak = leakFlag;
                oneStudent.Synthesize = synthesize;
                oneStudent.SumScore = sumScore;
                oneStudent.SyRank = syRank;
                oneStudent.SumRank = sumRank;

                // leakFlag is always one of two fixed strings, so it needs no escaping; the rank
                // strings are likewise fixed literals or null.
                string cmdText = "UPDATE students SET leak='" + leakFlag + "'";
                if (synthesize!=null)
                {
                    // A null total is written as SQL NULL, which clears any total stored earlier.
                    // Without that, an old value would survive after its items lost their grades.
                    cmdText += ",synthesize=" + (float)synthesize;
                }
                else
                {
                    cmdText += ",synthesize=NULL";
                }
                if (sumScore!=null)
                {
                    cmdText += ",sumScore=" + (float)sumScore;
                }
                else
                {
                    cmdText += ",sumScore=NULL";
                }
                // An empty or null rank also becomes NULL, so a student who moves out of every
                // band loses the earlier rank.
                if (!string.IsNullOrEmpty(syRank))
                {
                    cmdText += ",syRank='" + syRank + "'";
                }
                else
                {
                    cmdText += ",syRank=NULL";
                }
                if (!string.IsNullOrEmpty(sumRank))
                {
                    cmdText += ",sumRank='" + sumRank + "'";
                }
                else
                {
                    cmdText += ",sumRank=NULL";
                }
                // The id is the one value here that comes from outside this method, so it is
                // passed through `escapeSqlValue` before going into the quoted literal.
                cmdText += " WHERE id='" + escapeSqlValue(oneStudent.Id) + "'";
                AccessOperateTool.executeNonQuery(cmdText, loginOleDbConnection);
            }
            else
            {
                //完全没检查的情况下，怎么回填参数相关情况啊？比较纠结
                oneStudent.Leak = "是";
                // This branch also clears SyResult, a field that the graded branch never touches.
                oneStudent.Synthesize = null;
                oneStudent.SumScore = null;
                oneStudent.SyRank = null;
                oneStudent.SumRank = null;
                oneStudent.SyResult = null;

                // This mirrors the assignments above, so the stored row matches the object.
                String cmdText = "UPDATE students SET leak='是',synthesize=NULL,sumScore=NULL,syRank=NULL,sumRank=NULL,syResult=NULL WHERE id='" + escapeSqlValue(oneStudent.Id) + "'";

                AccessOperateTool.executeNonQuery(cmdText, loginOleDbConnection);
            }
        }

        /// <summary>
        /// 将值转换为可放入SQL字符串常量的文本（单引号转义）
        /// </summary>
        private static string escapeSqlValue(object value)
        {
            // `Convert.ToString(null)` gives an empty string, so a null value becomes an empty
            // literal. Each single quote is doubled, so O'Neil becomes O''Neil and stays inside
            // the quoted SQL constant.
            return Convert.ToString(value).Replace("'", "''");
        }

        //所有计算指数值的相关类方法搞到一起，指数公式换成缓存的方式
        private static void updateIndexValue(int? itemID, Students oneStudent, Itemtemplet itemtemplet)
        {
            //身高体重指数
            if (itemID.Value == GlobalData.HeightWeightIndexItemID)
            {
                // The body mass index comes from the height and weight items' raw scores. It stays
                // null when either item is missing, has no score, or fails the positive check in
                // `calculateIndexValue`.
                float? indexValue = null;
                if (oneStudent.Itemtemplets != null && oneStudent.Itemtemplets.ContainsKey(GlobalData.HeightItemID) && oneStudent.Itemtemplets.ContainsKey(GlobalData.WeightItemID))
                {
                    float? height = oneStudent.Itemtemplets[GlobalData.HeightItemID].Score;
                    float? weight = oneStudent.Itemtemplets[GlobalData.WeightItemID].Score;
                    if (height != null && weight != null)
                    {
                        // Height is stored in centimetres, but the formula expects metres. For
                        // example, 170 divided by 100 gives 1.7 for S.
                        height = height / 100;
                        indexValue = calculateIndexValue(itemID, height, weight);
                    }
                }
                if (indexValue != null)
                {
                    // The index is rounded to one decimal before it is compared with the stored
                    // score. GradeFlag is reset only when the value actually changes, so an
                    // unchanged index keeps its earlier grade and is not saved again.
                    indexValue = (float)Math.Round((decimal)(float)indexValue, 1, MidpointRounding.AwayFromZero);
                    if (itemtemplet.Score!=null)
                    {
                        if ((float)indexValue != (float)itemtemplet.Score)
                        {
                            itemtemplet.Score = indexValue;
                            itemtemplet.GradeFlag = "否";
                        }
                    }
                    else
                    {
                        itemtemplet.Score = indexValue;
                        itemtemplet.GradeFlag = "否";
                    }
                }
                else
                {
                    // When no index can be computed, the stored score is cleared and the item is
                    // marked for regrading. `updateGrade` then sees the null Score, flags the item
                    // abnormal and clears its grade.
                    if (itemtemplet.Score != null)
                    {
                        itemtemplet.Score = null;
                        itemtemplet.GradeFlag = "否";
                    }
                }
            }
            //肺活量体重指数
            else if (itemID.Value == GlobalData.VitalCapacityWeightIndexItemID)
            {
                // Unlike height, vital capacity goes to the formula in its stored unit with no
                // conversion. The change detection and clearing rules below match the body mass
                // index branch.
                float? indexValue = null;
                if (oneStudent.Itemtemplets != null && oneStudent.Itemtemplets.ContainsKey(GlobalData.VitalCapacityItemID) && oneStudent.Itemtemplets.ContainsKey(GlobalData.WeightItemID))
                {
                    float? vitalCapacity = oneStudent.Itemtemplets[GlobalData.VitalCapacityItemID].Score;
                    float? weight = oneStudent.Itemtemplets[GlobalData.WeightItemID].Score;
                    if (vitalCapacity != null && weight != null)
                    {
                        indexValue = calculateIndexValue(itemID, vitalCapacity, weight);
                    }
                }
                if (indexValue != null)
                {
                    indexValue = (float)Math.Round((decimal)(float)indexValue, 1, MidpointRounding.AwayFromZero);
                    if (itemtemplet.Score!=null)
                    {
                        if ((float)indexValue != (float)itemtemplet.Score)
                        {
                            itemtemplet.Score = indexValue;
                            itemtemplet.GradeFlag = "否";
                        }
                    }
                    else
                    {
                        itemtemplet.Score = indexValue;
                        itemtemplet.GradeFlag = "否";
                    }
                }
                else
                {
                    if (itemtemplet.Score != null)
                    {
                        itemtemplet.Score = null;
                        itemtemplet.GradeFlag = "否";
                    }
                }
            }
            //握力体重指数
            else if (itemID.Value == GlobalData.GripPowerWeightIndexItemID)
            {
                // Grip strength is passed unconverted as the first argument; the result is handled
                // with the same rounding, change detection and clearing rules as the other
                // indexes.
                float? indexValue = null;
                if (
                oneStudent.Itemtemplets != null
                && oneStudent.Itemtemplets.ContainsKey(GlobalData.GripPowerItemID)
                && oneStudent.Itemtemplets.ContainsKey(GlobalData.WeightItemID)
                    )
                {
                    float? gripPower = oneStudent.Itemtemplets[GlobalData.GripPowerItemID].Score;
                    float? weight = oneStudent.Itemtemplets[GlobalData.WeightItemID].Score;
                    if (gripPower != null && weight != null)
                    {
                        indexValue = calculateIndexValue(itemID, gripPower, weight);
                    }
                }
                if (indexValue != null)
                {
                    indexValue = (float)Math.Round((decimal)(float)indexValue, 1, MidpointRounding.AwayFromZero);
                    if (itemtemplet.Score!=null)
                    {
                        if ((float)indexValue != (float)itemtemplet.Score)
                        {
                            itemtemplet.Score = indexValue;
                            itemtemplet.GradeFlag = "否";
                        }
                    }
                    else
                    {
                        itemtemplet.Score = indexValue;
                        itemtemplet.GradeFlag = "否";
                    }
                }
                else
                {
                    if (itemtemplet.Score != null)
                    {
                        itemtemplet.Score = null;
                        itemtemplet.GradeFlag = "否";
                    }
                }
            }
            //背力体重指数
            else if (itemID.Value == GlobalData.BackStrengthWeightIndexItemID)
            {
                // Back strength follows the same pattern: the raw first argument plus weight, then
                // the shared rounding and change detection.
                float? indexValue = null;
                if (oneStudent.Itemtemplets != null
                && oneStudent.Itemtemplets.ContainsKey(GlobalData.BackStrengthItemID)
                && oneStudent.Itemtemplets.ContainsKey(GlobalData.WeightItemID))
                {
                    float? backStrength = oneStudent.Itemtemplets[GlobalData.BackStrengthItemID].Score;
                    float? weight = oneStudent.Itemtemplets[GlobalData.WeightItemID].Score;
                    if (backStrength != null && weight != null)
                    {
                        indexValue = calculateIndexValue(itemID, backStrength, weight);
                    }
                }
                if (indexValue != null)
                {
                    indexValue = (float)Math.Round((decimal)(float)indexValue, 1, MidpointRounding.AwayFromZero);
                    if (itemtemplet.Score!=null)
                    {
                        if ((float)indexValue != (float)itemtemplet.Score)
                        {
                            itemtemplet.Score = indexValue;
                            itemtemplet.GradeFlag = "否";
                        }
                    }
                    else
                    {
                        itemtemplet.Score = indexValue;
                        itemtemplet.GradeFlag = "否";
                    }
                }
                else
                {
                    if (itemtemplet.Score != null)
                    {
                        itemtemplet.Score = null;
                        itemtemplet.GradeFlag = "否";
                    }
                }
            }
            //体脂率
            else if (itemID.Value == GlobalData.BodyFatRateItemID)
            {
                // Body fat rate has no formula of its own. It is derived from the body mass index
                // formula, age and sex, so it needs the birthday as well as height and weight.
                float? bodyFatRate = null;
                if (oneStudent.Birthday!=null && oneStudent.Itemtemplets != null
                && oneStudent.Itemtemplets.ContainsKey(GlobalData.HeightItemID)
                && oneStudent.Itemtemplets.ContainsKey(GlobalData.WeightItemID))
                {
                    float? height = oneStudent.Itemtemplets[GlobalData.HeightItemID].Score;
                    float? weight = oneStudent.Itemtemplets[GlobalData.WeightItemID].Score;
                    if (height != null && weight != null)
                    {
                        height = height / 100;
                        // The body mass index used here is unrounded, while the stored index item
                        // is rounded to one decimal, so the two can differ slightly. If the body
                        // mass index item has no configured formula, this stays null and so does
                        // the body fat rate.
                        float? heightWeightIndex = calculateIndexValue(GlobalData.HeightWeightIndexItemID, height, weight);
                        if (heightWeightIndex != null && heightWeightIndex > 0)
                        {
                            int studentAge = DateTime.Now.Year - oneStudent.Birthday.Value.Year;
                            if (studentAge > 0)
                            {
                                // Sex must be exactly "男" or "女"; any other value leaves the rate
                                // null. The two branches differ only in the gender term of 1 or 0.
                                if ("男".Equals(oneStudent.Sex))
                                {
                                    int gender = 1;
                                    // Worked example for "男" with index 22.5 and age 30: 27 + 6.9
                                    // − 5.4 − 10.8 = 17.7. For "女" the gender term is 0, giving
                                    // 28.5.
                                    double? bodyFat = 1.2 * heightWeightIndex;
                                    bodyFat = bodyFat + (0.23 * studentAge);
                                    bodyFat = bodyFat - 5.4;
                                    bodyFat = bodyFat - (10.8 * gender);
                                    bodyFatRate = (float)bodyFat;
                                }
                                else if ("女".Equals(oneStudent.Sex))
                                {
                                    int gender = 0;
                                    double? bodyFat = 1.2 * heightWeightIndex;
                                    bodyFat = bodyFat + (0.23 * studentAge);
                                    bodyFat = bodyFat - 5.4;
                                    bodyFat = bodyFat - (10.8 * gender);
                                    bodyFatRate = (float)bodyFat;
                                }
                            }
                        }
                    }
                }
                // This uses the same write-back rule as the index items: round to one decimal, and
                // reset GradeFlag only on a change or when a value is cleared.
                if (bodyFatRate != null)
                {
                    bodyFatRate = (float)Math.Round((decimal)(float)bodyFatRate, 1, MidpointRounding.AwayFromZero);
                    if (itemtemplet.Score!=null)
                    {
                        if ((float)bodyFatRate != (float)itemtemplet.Score)
                        {
                            itemtemplet.Score = bodyFatRate;
                            itemtemplet.GradeFlag = "否";
                        }
                    }
                    else
                    {
                        itemtemplet.Score = bodyFatRate;
                        itemtemplet.GradeFlag = "否";
                    }
                }
                else
                {
                    if (itemtemplet.Score != null)
                    {
                        itemtemplet.Score = null;
                        itemtemplet.GradeFlag = "否";
                    }
                }
            }
        }

        /// <summary>
        /// 计算并确定项目得分和结果值
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="oneStudent"></param>
        /// <param name="itemtemplet"></param>
        /// <param name="globalOleDbConnection"></param>
        private static void updateGrade(int? itemID, Students oneStudent, Itemtemplet itemtemplet, OleDbConnection globalOleDbConnection)
        {
            //查数据库的SQL语句
            String querySQL = null;
            //不论有没有计算项目结果，先初始化掉评级信息
            itemtemplet.Grade = null;
            // The earlier results are cleared before any check, so every return path leaves no
            // stale grade behind. GradeFlag is set to "是" even when no grade is found, so the item
            // is not retried until its score changes.
            itemtemplet.Rank = null;
            itemtemplet.Result = null;
            itemtemplet.P_ES = null;
            //并将计算此次评级标识改为评级完成
            itemtemplet.GradeFlag = "是";

            //但如果项目本身都没成绩的话，成绩异常，也不评级
            if (itemtemplet.Score == null)
            {
                // With no score there is nothing to range-check or look up. The item is flagged
                // abnormal, and that sets the student's Leak to "是" in `gradeAction`.
                itemtemplet.Abnormal = "是";
                return;
            }
            //1.首先判断成绩是否合理，并设置成绩异常标识，找到项目
            if (GlobalData.ItemListForID.ContainsKey(itemID))
            {
                // An item ID missing from `GlobalData.ItemListForID` skips both the range check
                // and the lookup, so Abnormal keeps whatever value it had before.
                Items theLocalItem = GlobalData.ItemListForID[itemID];
                string itemName = theLocalItem.Name;
                if (itemtemplet.Score >= theLocalItem.MinValue && itemtemplet.Score <= theLocalItem.MaxValue)
                {
                    itemtemplet.Abnormal = "否";
                }
                else
                {
                    //超正常范围了，可能误差过大
                    itemtemplet.Abnormal = "是";
                }
                //2.开始查找数据库中的最终得分、结果呈现形式
                float itemScore = mathRoundForItem(itemName, itemtemplet.Score);
                // The score is rounded per item name before it goes into the query, so it lines up
                // with the precision of the template bounds. Students with a GradeId are looked up
                // in studentscoretemplets by sex and grade; age is ignored.
                if (!string.IsNullOrEmpty(oneStudent.GradeId))
                {
                    //  和年龄没关系，只和年级有关系,和成绩内容有关系
                    if ("0".Equals(theLocalItem.ItemFlag))
                    {
                        // ItemFlag picks which band edges are inclusive. With "0" both ends are,
                        // so a score of 60 matches a row from 50 to 60 and also a row from 60 to
                        // 70, and only the first row read is used.
                        querySQL = "SELECT grade,rank,result,ES FROM studentscoretemplets WHERE " + itemScore
                        + ">=lowerScore AND " + itemScore + "<=topScore AND sex='" + escapeSqlValue(oneStudent.Sex) + "' AND gradeId='" + escapeSqlValue(oneStudent.GradeId) + "' AND itemId="
                        + itemID.Value;
                    }
                    else if ("1".Equals(theLocalItem.ItemFlag))
                    {
                        // With "1" the top edge is exclusive, so a score of 60 falls in a row from
                        // 60 to 70 and not in one from 50 to 60.
                        querySQL = "SELECT grade,rank,result,ES FROM studentscoretemplets WHERE " + itemScore
                        + ">=lowerScore AND " + itemScore + "<topScore AND sex='" + escapeSqlValue(oneStudent.Sex) + "' AND gradeId='" + escapeSqlValue(oneStudent.GradeId) + "' AND itemId="
                        + itemID.Value;
                    }
                    else if ("2".Equals(theLocalItem.ItemFlag))
                    {
                        // With "2" the lower edge is exclusive, so a score of 60 falls in a row
                        // from 50 to 60 and not in one from 60 to 70. Any other ItemFlag builds no
                        // query, and the item stays ungraded.
                        querySQL = "SELECT grade,rank,result,ES FROM studentscoretemplets WHERE " + itemScore
                        + ">lowerScore AND " + itemScore + "<=topScore AND sex='" + escapeSqlValue(oneStudent.Sex) + "' AND gradeId='" + escapeSqlValue(oneStudent.GradeId) + "' AND itemId="
                        + itemID.Value;
                    }
                }
                //判断是否有年龄
                else if (oneStudent.Birthday != null)
                {
                    // Students without a GradeId are looked up in agescoretemplets by sex and age
                    // band. An age of zero or less builds no query.
                    int studentAge = DateTime.Now.Year - oneStudent.Birthday.Value.Year;
                    if (studentAge > 0)
                    {
                        //和年龄有关系，不和年级有关系,和成绩内容有关系
                        if (itemID.Value == GlobalData.HeightWeightIndexItemID)
                        {
                            // The body mass index item is graded from the weight and height bands
                            // in the template row, not from the index value itself. Height stays
                            // in centimetres here, rounded to one decimal.
                            if (oneStudent.Itemtemplets != null && oneStudent.Itemtemplets.ContainsKey(GlobalData.HeightItemID) && oneStudent.Itemtemplets.ContainsKey(GlobalData.WeightItemID))
                            {
                                float? height = oneStudent.Itemtemplets[GlobalData.HeightItemID].Score;
                                float? weight = oneStudent.Itemtemplets[GlobalData.WeightItemID].Score;

                                if (height != null && weight != null)
                                {
                                    querySQL = "SELECT grade,rank,result,ES FROM agescoretemplets WHERE " + mathRoundForItem("体重", weight)
                                    + ">=lowerWeight AND " + mathRoundForItem("体重", weight) + "<=topWeight AND " + mathRoundForItem("身高", height)
                                    + ">=lowerScore AND " + mathRoundForItem("身高", height) + "<=topScore AND sex='" + escapeSqlValue(oneStudent.Sex) + "' AND " + studentAge
                                    + ">=lowerAge AND " + studentAge + "<=topAge AND itemId=" + itemID.Value;
                                }
                            }
                        }
                        else
                        {
                            // The other items use the same three ItemFlag edge rules as the grade
                            // path, plus an inclusive age band.
                            if ("0".Equals(theLocalItem.ItemFlag))
                            {
                                querySQL = "SELECT grade,rank,result,ES FROM agescoretemplets WHERE " + itemScore
                                + ">=lowerScore AND " + itemScore + "<=topScore AND sex='" + escapeSqlValue(oneStudent.Sex) + "' AND " + studentAge
                                + ">=lowerAge AND " + studentAge + "<=topAge AND itemId=" + itemID.Value;
                            }
                            else if ("1".Equals(theLocalItem.ItemFlag))
                            {
                                querySQL = "SELECT grade,rank,result,ES FROM agescoretemplets WHERE " + itemScore
                                + ">=lowerScore AND " + itemScore + "<topScore AND sex='" + escapeSqlValue(oneStudent.Sex) + "' AND " + studentAge
                                + ">=lowerAge AND " + studentAge + "<=topAge AND itemId=" + itemID.Value;
                            }
                            else if ("2".Equals(theLocalItem.ItemFlag))
                            {
                                querySQL = "SELECT grade,rank,result,ES FROM agescoretemplets WHERE " + itemScore
                                + ">lowerScore AND " + itemScore + "<=topScore AND sex='" + escapeSqlValue(oneStudent.Sex) + "' AND " + studentAge
                                + ">=lowerAge AND " + studentAge + "<=topAge AND itemId=" + itemID.Value;
                            }
                        }
                    }
                }
                // The query stays null when there is no GradeId and no birthday, when ItemFlag is
                // unknown, or when the height or weight for the body mass index is missing. In
                // those cases the item ends with no grade but is still marked "是".
                if (!String.IsNullOrEmpty(querySQL))
                {
                    OleDbDataReader theLocalDataReader = AccessOperateTool.dataReader(querySQL, globalOleDbConnection);
                    if (theLocalDataReader != null)
                    {
                        // Only the first matching row is read; any overlapping rows after it are
                        // ignored.
                        if (theLocalDataReader.Read())
                        {
                            // A DBNull column's `ToString()` is an empty string, so this check
                            // skips null columns before the typed getter is called on them.
                            if (theLocalDataReader["grade"] != null && !"".Equals(theLocalDataReader["grade"].ToString()))
                            {
                                //最终得分
                                itemtemplet.Grade = theLocalDataReader.GetFloat(theLocalDataReader.GetOrdinal("grade"));
                            }
                            if (theLocalDataReader["rank"] != null && !"".Equals(theLocalDataReader["rank"].ToString()))
                            {
                                //最终级别
                                itemtemplet.Rank = theLocalDataReader.GetString(theLocalDataReader.GetOrdinal("rank"));
                            }
                            if (theLocalDataReader["result"] != null && !"".Equals(theLocalDataReader["result"].ToString()))
                            {
                                //最终提示
                                itemtemplet.Result = theLocalDataReader.GetString(theLocalDataReader.GetOrdinal("result"));
                            }
                            if (theLocalDataReader["ES"] != null && !"".Equals(theLocalDataReader["ES"].ToString()))
                            {
                                //最终提示
                                itemtemplet.P_ES = theLocalDataReader.GetString(theLocalDataReader.GetOrdinal("ES"));
                            }
                        }
                        // The reader is closed only after the whole row has been read, because
                        // each field is pulled from it by name.
                        theLocalDataReader.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 数测量值作相关数学操作，返回计算以后的值，该方法也将被用在校验环节
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="itemScore"></param>
        /// <returns></returns>
        private static float mathRoundForItem(string itemName, float?itemScore)
        {

            // Rounds a score to the precision used by the score templates for that item name.
            // Names listed here round to one decimal or to a whole number, away from zero. Any
            // other name comes back unchanged. `itemScore.Value` throws on null, so every caller
            // first checks that the score is present.
            float roundedScore;
            if ("身高".Equals(itemName))
            {
                // Rounding goes through decimal so that half steps round up. For example, 170.25
                // becomes 170.3.
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 1, MidpointRounding.AwayFromZero);
            }
            else if ("体重".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 1, MidpointRounding.AwayFromZero);
            }
            else if ("身高体重指数".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 1, MidpointRounding.AwayFromZero);
            }
            else if ("左眼视力".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 1, MidpointRounding.AwayFromZero);
            }
            else if ("右眼视力".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 1, MidpointRounding.AwayFromZero);
            }
            else if ("左眼串镜".Equals(itemName))
            {
                // Lens-test readings compare as whole numbers. For example, 4.5 becomes 5.
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 0, MidpointRounding.AwayFromZero);
            }
            else if ("右眼串镜".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 0, MidpointRounding.AwayFromZero);
            }
            else if ("左眼屈光不正".Equals(itemName))
            {

                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 0, MidpointRounding.AwayFromZero);
            }
            else if ("右眼屈光不正".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 0, MidpointRounding.AwayFromZero);
            }
            else if ("胸围".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 1, MidpointRounding.AwayFromZero);
            }
            else if ("腰围".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 1, MidpointRounding.AwayFromZero);
            }

            else if ("臀围".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 1, MidpointRounding.AwayFromZero);
            }
            else if ("皮褶厚度".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 1, MidpointRounding.AwayFromZero);
            }
            else if ("收缩血压".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 0, MidpointRounding.AwayFromZero);
            }
            else if ("舒张血压".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 0, MidpointRounding.AwayFromZero);
            }

            else if ("心率".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 0, MidpointRounding.AwayFromZero);
            }
            else if ("骨密度T值".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 1, MidpointRounding.AwayFromZero);
            }
            else if ("骨密度Z值".Equals(itemName))
            {
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 1, MidpointRounding.AwayFromZero);
            }
            else if ("体脂率".Equals(itemName))
            {
                // Body fat rate is graded as a whole number, while `updateIndexValue` stores it to
                // one decimal. For example, 17.7 is stored, but the lookup uses 18.
                roundedScore = (float)Math.Round((decimal)(float)itemScore.Value, 0, MidpointRounding.AwayFromZero);
            }
            else
            {
                roundedScore = (float)itemScore;
            }
            return roundedScore;
        }


        /// <summary>
        /// 用任何方式源自动态计算指数值
        /// 方法可以被缓存
        /// 处理带转换的值，比如身高单位为厘米，计算指数应该为米
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="ag01"></param>
        /// <param name="ag02"></param>
        /// <returns></returns>
        private static float? calculateIndexValue(int? itemID, float? ag01, float? ag02)
        {
            // Returns null unless both arguments are present and positive, so a zero or missing
            // weight or height never reaches the formula.
            float? indexValue = null;
            if (itemID != null && ag01 != null && ag01 > 0 && ag02 != null && ag02 > 0)
            {
                // The formula is compiled lazily, the first time an item ID is needed, and is then
                // reused for every later student.
                if (!methodInfoSet.ContainsKey(itemID))
                {
                    if (GlobalData.ItemListForID.ContainsKey(itemID))
                    {
                        string indexformule = GlobalData.ItemListForID[itemID].Indexformule;
                        if (!string.IsNullOrEmpty(indexformule))
                        {
                            setMethod(itemID, indexformule);
                        }
                    }
                }
                // The cache is checked again because `setMethod` adds nothing when compilation
                // fails, or when the item has no formula. In those cases the result stays null.
                if (methodInfoSet.ContainsKey(itemID))
                {
                    MethodInfo methodinfo = methodInfoSet[itemID];
                    // Invoking with null as the target works because the generated method is
                    // static. The non-null `float?` arguments box to plain floats, which match its
                    // `float` parameters.
                    object result = methodinfo.Invoke(null, new object[] { ag01, ag02 });
                    if (result != null)
                    {
                        // The boxed result is either null or a float, and both unbox to `float?`.
                        indexValue = (float?)result;
                    }
                }
            }
            return indexValue;
        }

        /// <summary>
        /// Compiles one formula into an in-memory assembly and caches its `indexValue` method under
        /// the item ID. Because the cache is static, the compiled method lasts for the whole
        /// process.
        /// </summary>
        private static void setMethod(int? itemID, string formula)
        {
            var provider = new CSharpCodeProvider();
            var cp = new CompilerParameters();
            cp.ReferencedAssemblies.Add("System.dll");
            cp.GenerateExecutable = false;
            // The assembly is kept in memory and never written to disk, so only the MethodInfo
            // reference is needed to call it later.
            cp.GenerateInMemory = true;

            var results = provider.CompileAssemblyFromSource(cp, createCode(formula));
            // On a compile error nothing is cached, so the next call for this item tries to
            // compile again. Warnings (Mono's compiler warns about the letters a formula does not
            // use) are no failure.
            if (results.Errors.HasErrors)
            {
                Console.WriteLine("指数公式编译出错了！");
                return;
            }

            Assembly assembly = results.CompiledAssembly;
            // The generated class has no namespace, so its plain name is enough to find it.
            Type type = assembly.GetType("IndexFormula");
            MethodInfo methodinfo = type.GetMethod("indexValue");
            // This check keeps `Add` from throwing if another call has already cached a method for
            // the same item.
            if (!methodInfoSet.ContainsKey(itemID))
            {
                methodInfoSet.Add(itemID, methodinfo);
            }
        }

        /// <summary>
        /// Wraps a formula expression in a static `IndexFormula.indexValue(float ag01, float ag02)`
        /// method returning `float?`.
        /// </summary>
        private static string createCode(string formula)
        {
            // S, F, W and B all hold ag01, and T holds ag02, so a formula may name the first
            // argument by any of the four letters. For example, both `T/(S*S)` and `F/T` compile.
            // The expression must fit in `float?`: a double literal such as 1.5 does not convert
            // implicitly, while 1.5f does.
            return "using System;\n" +
             "class IndexFormula\n" + "{\n" +
             "//ag01 代表‘身高’、‘肺活量’、‘握力’、‘背力’的值\n" +
             "//ag02 代表‘体重’值\n" + "public static float? indexValue(float ag01, float ag02)\n" +
             "{\n" + "float? f = null;//计算出来的指数值，null代表失败\n" +
             "float S = ag01;//身高(米)\n" + "float F = ag01;//肺活量(毫升)\n" +
             "float W = ag01;//握力(千克)\n" + "float B = ag01;//背力(千克)\n" + "float T = ag02;//体重(千克)\n" +
             "f = " + formula + ";\n" + "return f;\n" + "}\n" + "}\n";
        }

        //校验指数公式是否符合公式定义的基本语法格式，还需校验指数输入的必要性，如信息不完整就不需要输入指数公式等
        private static bool checkFormula(string formula)
        {
            // Compiles a formula the same way `setMethod` does, but only reports whether it
            // compiled, and caches nothing.
            bool result = false;
            var provider = new CSharpCodeProvider();
            var cp = new CompilerParameters();
            cp.ReferencedAssemblies.Add("System.dll");
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = true;

            var results = provider.CompileAssemblyFromSource(cp, createCode(formula));
            // `Errors.Count` includes warnings as well as errors, so this returns true only when
            // compilation gives no diagnostics at all.
            if (results.Errors.Count > 0)
            {
                result = false;
                return result;
            }
            else
            {
                result = true;
            }
            return result;
        }
    }
}
