using System;
using System.Text.RegularExpressions;

namespace GoogleMaps
{
    /// <summary>
    /// 地图标记中的标签文本。
    /// <para>只能有一个字符，且必须为{0~9A~Z}中的一个。也可以设置为空。</para>
    /// </summary>
    public class MarkerLabel
    {
        /// <summary>
        /// Holds either an empty string or a single character from 0-9 or A-Z, because null is
        /// stored as empty.
        /// </summary>
        private string label;

        /// <summary>
        /// 实例化Marker类。
        /// 初始化地图标记中的标签文本。
        /// </summary>
        /// <remarks>
        /// 标签必须为{0~9A~Z}中的一个。
        /// </remarks>
        /// <exception cref="System.Exception">
        /// 如果指定的label文本长度大于1或不在{0~9A~Z}范围内，则抛出异常
        /// </exception>
        /// <param name="label">地图标记中的标签文本</param>
        public MarkerLabel(string label)
        {
            this.Text = label;
        }

        public bool IsNull
        {
            get
            {
                return string.IsNullOrEmpty(label);
            }
        }

        /// <summary>
        /// 获取或设置地图标记中的标签文本。
        /// </summary>
        /// <remarks>
        /// 标签只能有一个字符，且必须为{0~9A~Z}中的一个。也可以设置为空。
        /// </remarks>
        /// <exception cref="System.Exception">
        /// 如果指定的label文本长度大于1或不在{0~9A~Z}范围内，则抛出异常
        /// </exception>
        public string Text
        {
            get
            {
                return this.label;
            }
            set
            {
                // Setting the current value again returns early without any validation.
                if (value != label)
                {
                    if (!string.IsNullOrEmpty(value) && value.Length > 1)
                    {
                        throw new Exception("地图标记中的标签文本最多只能有一个字符，且必须为{0~9A~Z}中的一个。也可以设置为空。");
                    }

                    if (string.IsNullOrEmpty(value))
                    {
                        label = string.Empty;
                        return;
                    }


                    // The pattern is case sensitive, so a lowercase letter finds no match and
                    // throws, and the ToUpper below never changes anything.
                    Regex labelPattern = new Regex(@"[0-9A-Z]");

                    MatchCollection matches = labelPattern.Matches(value);

                    // Since the value is one character long, a count of one means that character
                    // is a digit or an uppercase letter.
                    if (matches.Count != 1)
                    {
                        throw new Exception("地图标记中的标签文本最多只能有一个字符，且必须为{0~9A~Z}中的一个。也可以设置为空。");
                    }

                    label = value.ToUpper();
                }
            }
        }

        /// <summary>
        /// 获取自身的字符串形式
        /// </summary>
        /// <remarks>
        /// 如果此实例为空，则返回空字符串
        /// </remarks>
        /// <returns>自身的字符串形式</returns>
        public override string ToString()
        {
            if (!IsNull)
            {
                return string.Format("label:{0}", this.Text);
            }

            return string.Empty;
        }

        /// <summary>
        /// A label is compared by its text and anything else by its string form, so a MarkerLabel
        /// equals the plain string "A" as well as a label holding "A".
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null && this.IsNull)
            {
                return true;
            }

            MarkerLabel other = obj as MarkerLabel;
            return string.Compare(this.Text, other != null ? other.Text : Convert.ToString(obj)) == 0;
        }
    }
}
