namespace DevOpt
{
    /// <summary>
    /// 系统信息：当前设备的数据和存档管理状态
    /// </summary>
    public static class CSysMess
    {
        /// <summary>
        /// 当前设备的数据
        /// </summary>
        public static DevData Dm = new DevData();

        /// <summary>
        /// 是否已取得存档管理权限
        /// </summary>
        public static bool PresetAdmin = false;
    }

    /// <summary>
    /// 设备数据
    /// </summary>
    public class DevData
    {
        /// <summary>
        /// 设备密码
        /// </summary>
        public DevPw DevPw = new DevPw();

        /// <summary>
        /// 设备信息
        /// </summary>
        public DevInfo DevInfo = new DevInfo();
    }

    /// <summary>
    /// 设备信息
    /// </summary>
    public class DevInfo
    {
        /// <summary>
        /// 产品编号，设备命令按它寻址
        /// </summary>
        public byte ProId = 0;
    }
}
