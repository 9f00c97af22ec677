namespace Entity.Enum
{
    /// <summary>
    /// 证件类型
    /// </summary>
    public enum CertType
    {
        身份证 = 111,
        临时身份证 = 112,
        户口本 = 113,
        军官证 = 114,
        警官证 = 115,
        出生医学证明 = 117,
        外交护照 = 411,
        公务护照 = 412,
        普通护照 = 414,
        香港护照 = 420,
        澳门护照 = 421,
        台湾居民往来通行证 = 511,
        往来港澳通行证 = 513,
        中华人民共和国旅行证 = 418

    }
    /// <summary>
    /// 旅客状态
    /// </summary>
    public enum PassengerStatus
    {
        noboarding = 0,
        board = 1
    }
    /// <summary>
    /// 性别
    /// </summary>
    public enum Sex
    {
        男 = 1,
        女 = 2
    }
    /// <summary>
    /// 航次状态
    /// </summary>
    public enum CruisePlanStatus
    {
        /// <summary>
        /// 航次计划进行中
        /// </summary>
        underway = 0,
        /// <summary>
        /// 航次计划离开母港
        /// </summary>
        outaway = 1,
        /// <summary>
        /// 航次计划回到母港
        /// </summary>
        arriveaway = 2
    }
}
