namespace PrileRia.Model
{
    /// <summary>
    /// 刻录状态
    /// </summary>
    public enum Enum刻录状态
    {
        未刻录=0,
        刻录成功=1,
        刻录失败=2,
        不需要刻录=3
    }
    /// <summary>
    /// 签名算法
    /// </summary>
    public enum Enum签名算法
    {
        SHA1,
        MD5,
    }
    /// <summary>
    /// 证书用途
    /// </summary>
    public enum Enum证书用途
    {
        签名 = 1,
        加密 = 2,
        其他 = 3,
    }
    /// <summary>
    /// 验证类型
    /// </summary>
    public enum Enum验证类型
    {
        验所有 = 1,
    }
}
