using System;

namespace AppClient
{
    /// <summary>
    /// 左右键事件参数
    /// </summary>
    public class PKeyEventArgs : EventArgs
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueType">最后点击的值类型</param>
        /// <param name="step">步进，右键为+1，左键为-1</param>
        public PKeyEventArgs(ValueType valueType, int step)
        {
            _valueType = valueType;
            _step = step;
        }

        /// <summary>
        /// 最后点击的值类型
        /// </summary>
        public ValueType ValueType
        {
            get { return _valueType; }
        }

        /// <summary>
        /// 步进，右键为+1，左键为-1
        /// </summary>
        public int Step
        {
            get { return _step; }
        }

        private readonly ValueType _valueType;
        private readonly int _step;
    }
}
