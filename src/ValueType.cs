namespace AppClient
{
    /// <summary>
    /// EQ通道的值类型
    /// </summary>
    public enum ValueType
    {
        /// <summary>无</summary>
        None,
        /// <summary>增益</summary>
        Gain,
        /// <summary>截频</summary>
        Fc,
        /// <summary>Q值</summary>
        Q
    }
}
