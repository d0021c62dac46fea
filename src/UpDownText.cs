/*
 * Holds a float Value, clamped to MinValue..MaxValue, and shows it with Places decimals followed
 * by Unit. The wheel and the Up/Down keys step Value at once, while typed text becomes Value only
 * on Enter or on leaving, and text that will not parse is replaced by the shown value. Between
 * BeginInit and EndInit, values are stored unclamped and ValueChanged stays quiet, so range and
 * value can be set in any order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AppClient
{
    /// <summary>
    /// 数值输入框：显示Value（Places位小数加Unit），可用滚轮、上下键和输入改变数值
    /// </summary>
    public class UpDownText : TextBox, ISupportInitialize
    {
        /// <summary>
        /// 数值改变时触发
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UpDownText()
        {
            // 设计器把BackColor设为Transparent
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// 数值，限定在MinValue和MaxValue之间
        /// </summary>
        public float Value
        {
            get { return _value; }
            set
            {
                float old = _value;
                // The upper bound is applied first, so if MinValue exceeds MaxValue the result is
                // MinValue. For example, with Min 0 and Max 100, setting 150 stores 100.
                _value = _initializing ? value : Math.Max(_minValue, Math.Min(_maxValue, value));
                ShowValue();
                // Fires only on a real change outside initialization; setting 150 twice with Max
                // 100 raises the event at most once.
                if (_value != old && !_initializing && ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public float MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                // Re-assigning Value clamps the current value into the new range and may raise
                // ValueChanged; for example, Value 80 followed by MaxValue 50 gives 50.
                Value = _value;
            }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public float MinValue
        {
            get { return _minValue; }
            set
            {
                _minValue = value;
                // Same re-clamp as MaxValue: raising MinValue above the current value pulls the
                // value up to it.
                Value = _value;
            }
        }

        /// <summary>
        /// 显示的小数位数
        /// </summary>
        public int Places
        {
            get { return _places; }
            set
            {
                _places = value;
                ShowValue();
            }
        }

        /// <summary>
        /// 显示在数值后的单位
        /// </summary>
        public string Unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                ShowValue();
            }
        }

        /// <summary>
        /// 鼠标滚轮的步进值
        /// </summary>
        public float MouseWheelIncrement { get; set; }

        /// <summary>
        /// 上下键的步进值
        /// </summary>
        public float UpDownKeyIncrement { get; set; }

        /// <summary>
        /// 左右键的步进值
        /// </summary>
        public float LeftRightKeyIncrement { get; set; }

        /// <summary>
        /// 上下按钮的步进值
        /// </summary>
        public float ButtonIncrement { get; set; }

        /// <summary>
        /// 底色
        /// </summary>
        public Color BaseColor { get; set; }

        /// <summary>
        /// 是否绘制背景图片
        /// </summary>
        public bool DrawImage { get; set; }

        /// <summary>
        /// 是否绘制边框图片
        /// </summary>
        public bool DrawBorderImage { get; set; }

        /// <summary>
        /// 是否显示上下按钮
        /// </summary>
        public bool ShowUpDown { get; set; }

        /// <summary>
        /// 是否显示下按钮
        /// </summary>
        public bool ShowDownButton { get; set; }

        /// <summary>
        /// 获得焦点并选中全部文本
        /// </summary>
        public void SetFocus()
        {
            Focus();
            SelectAll();
        }

        /// <summary>
        /// 开始初始化：其间不限定数值，也不触发ValueChanged
        /// </summary>
        public void BeginInit()
        {
            _initializing = true;
        }

        /// <summary>
        /// 结束初始化：按范围限定数值
        /// </summary>
        public void EndInit()
        {
            _initializing = false;
            // Applies the clamp that was deferred during initialization. ValueChanged fires only
            // if clamping alters the value, never for the values set while initializing.
            Value = _value;
        }

        /// <summary>
        /// 滚轮按MouseWheelIncrement步进
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Takes one increment per wheel event whatever its Delta, so 240 still steps once.
            // MouseWheelIncrement starts at 0, so the wheel does nothing until it is set.
            Value += e.Delta > 0 ? MouseWheelIncrement : -MouseWheelIncrement;
        }

        /// <summary>
        /// 上下键按UpDownKeyIncrement步进，回车确认输入
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Up: Value += UpDownKeyIncrement; e.Handled = true; break;
                case Keys.Down: Value -= UpDownKeyIncrement; e.Handled = true; break;
                case Keys.Enter: CommitText(); e.SuppressKeyPress = true; break;
            }
        }

        /// <summary>
        /// 离开时确认输入
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            // Committing before base.OnLeave means Leave handlers already see the parsed Value.
            CommitText();
            base.OnLeave(e);
        }

        /// <summary>
        /// 把输入的数字设为Value，不是数字则恢复显示
        /// </summary>
        private void CommitText()
        {
            float f;
            // TrimEnd strips any trailing characters found in Unit, not the Unit string as a
            // whole; with Unit "dB", "12dB" parses as 12, which the Value setter then clamps.
            // Parsing follows the current culture's number format.
            if (float.TryParse(Text.TrimEnd(_unit.ToCharArray()), out f)) Value = f;
            ShowValue();
        }

        private void ShowValue()
        {
            // "F" plus Places gives fixed decimals, so 3.456 with Places 1 and Unit "dB" shows
            // "3.5dB".
            Text = _value.ToString("F" + _places) + _unit;
        }

        private float _value = 0f;
        private float _maxValue = 100f;
        private float _minValue = 0f;
        private int _places = 0;
        private string _unit = "";
        private bool _initializing = false;
    }
}
