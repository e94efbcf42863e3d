namespace PushPlatform.Common.Enumerate
{
    /// <summary>
    /// 发送模版类型
    /// </summary>
    public enum PushType
    {
        /// <summary>
        /// Only the first value is fixed; the rest count up from it (小时 = 2, 天 = 3, 周 = 4, 月 = 5).
        /// No member is 0, so an unset field matches none of them. Insert new members at the end to
        /// keep stored numbers.
        /// </summary>
        一次 = 1,
        小时,   
        天,
        周,
        月
    }


    /// <summary>
    /// 推送类型
    /// </summary>
    public enum PushStyle
    {
        /// <summary>
        /// Numbering runs 短信 = 2, 系统消息 = 3, 微信 = 4, 站内推送 = 5. APP, 短信 and 微信 share their numbers
        /// with SendCfgType.
        /// </summary>
        APP = 1,
        短信,
        系统消息,
        微信,
        站内推送,
    }


    /// <summary>
    /// 推送目标人群
    /// </summary>
    public enum PushTarget
    {
        医生 = 1,
        患者,
    }


    public enum PushActionType
    {
        存储过程 = 1,
        Url,
        SQL,
    }

    /// <summary>
    /// 执行状态(锁定状态)
    /// </summary>
    public enum ExecStatus
    {
        /// <summary>
        /// 新建后，默认是未安排
        /// </summary>
        新建未安排触发器 = 0,
        /// <summary>
        /// 新建未安排触发器后，生成触发器时修改成已被安排,可以被启用
        /// </summary>
        已安排触发器 = 1,
        /// <summary>
        /// 当所有配置完成后，才会被更改成已被安排
        /// </summary>
        修改后未安排触发器 = 2,
        /// <summary>
        /// 执行完成之后，介绍此流程
        /// </summary>
        执行完毕 = 3,
        /// <summary>
        /// 执行已经结束，需要从触发器中移除，但是是一件不被加载的状态
        /// </summary>
        等待从触发器中移除 = 4,
        已经从触发器中移除 = 5,
        循环执行中 = 6,
    }

    /// <summary>
    /// 系统编号
    /// </summary>
    public enum ProjectType
    {
        /// <summary>
        /// CRHEPB = 2 and 大后台 = 3 follow by position.
        /// </summary>
        EDC =1,
        CRHEPB,
        大后台
    }
}
