namespace AppClient
{
    /// <summary>
    /// 可按语言文件显示文本的窗体
    /// </summary>
    public interface ILangForm
    {
        /// <summary>
        /// 从语言文件设置窗体的标题、标签和按钮文本
        /// </summary>
        void SetLanguage();
    }
}
