using System;

namespace PushPlatform.Common.Util
{
    /// <summary>
    /// 项目系统常用默认配置属性
    /// </summary>
    public class ConstConfigHelper
    {
        #region config中常见属性定义
        /// <summary>
        /// 随访日期
        /// </summary>
        public const string VisitDate = "visit time";

        /// <summary>
        /// 允许到访日期
        /// </summary>
        public const string VisitTime = "随访日期";

        /// <summary>
        /// 用户Email
        /// </summary>
        public const string Email = "Email";

        /// <summary>
        /// 科室配置key
        /// </summary>
        public const string Department = "department";

        /// <summary>
        /// 姓名配置key
        /// </summary>
        public const string PatientName = "name";

        /// <summary>
        /// 姓名缩写配置key
        /// </summary>
        public const string PatientNameShort = "name short";

        /// <summary>
        /// 姓名缩写配置key
        /// </summary>
        public const string PatientNameShort2 = "姓名缩写";

        /// <summary>
        /// 随机分组或分组配置key
        /// </summary>
        public const string Group = "分组";

        /// <summary>
        /// 随机分组或分组配置key
        /// </summary>
        public const string Group2 = "组别";

        /// <summary>
        /// 随机分组或分组配置key-version2
        /// </summary>
        public const string Group3 = "研究分组";

        /// <summary>
        /// 筛查类入组配置key
        /// </summary>
        public const string SplitMark = "治疗队列选择";

        /// <summary>
        /// 随机编号配置key
        /// </summary>
        public const string PatientNumber = "Random number";

        /// <summary>
        /// 随机编号配置key
        /// </summary>
        public const string PatientNumber2 = "Patient Number";

        /// <summary>
        /// These values are exact literals, with spaces, case and Chinese text kept, so any edit
        /// changes what they match. Names do not always describe values: VisitDate holds "visit
        /// time", while VisitTime holds a Chinese text.
        /// </summary>
        public const string PatientCode = "Patient Code";

        /// <summary>
        /// 出生日期
        /// </summary>
        public const string PatientBirthday = "birthday";

        /// <summary>
        /// 发病日期
        /// </summary>
        public const string OccurrenceTime = "occurrence time";

        /// <summary>
        /// 上报日期
        /// </summary>
        public const string ReportTime = "report time";

        /// <summary>
        /// 身份证
        /// </summary>
        public const string IDCard = "id card";

        /// <summary>
        /// 手机号码configkey
        /// </summary>
        public const string Mobile = "受试者联系电话";

        /// <summary>
        /// Mobile, Mobile2 and Mobile3 are separate literals in different languages and wording. A
        /// match against one of them will not find the others.
        /// </summary>
        public const string Mobile2 = "mobile";

        /// <summary>
        /// The same holds for the numbered Group, PatientNumber, Sex and Age variants. Code
        /// accepting any spelling has to test each constant.
        /// </summary>
        public const string Mobile3 = "联系电话";


        /// <summary>
        /// 性别config key
        /// </summary>
        public const string Sex = "性别";

        /// <summary>
        /// 性别config key
        /// </summary>
        public const string Sex2 = "sex";


        /// <summary>
        /// 年龄config key
        /// </summary>
        public const string Age = "年龄";


        /// <summary>
        /// 年龄config key2
        /// </summary>
        public const string Age2 = "age";


        /// <summary>
        /// 研究中心名称key
        /// </summary>
        public const string HospitalName = "研究中心";

        /// <summary>
        /// 医院名称key
        /// </summary>
        public const string HosName = "research center";

        /// <summary>
        /// 医院ID key
        /// </summary>
        public const string HosNumber = "center No";

        /// <summary>
        /// 诊断
        /// </summary>
        public const string Diagnosis = "入ICU主要原因（不定项）";

        /// <summary>
        /// 入院日期
        /// </summary>
        public const string Hospitalization_Time = "入院日期";

        /// <summary>
        /// 手术方式
        /// </summary>
        public const string OperationMethod = "surgery_mode";

        /// <summary>
        /// 全麻方式
        /// </summary>
        public const string GeneralAnesthesiaWay = "general_anesthesia_mode";

        /// <summary>
        /// 研究者
        /// </summary>
        public const string Research = "researcher";

        #endregion
    }
}
