using System.ComponentModel;

namespace Tool.Form
{
    /// <summary>
    /// Http User Agent 类型
    /// </summary>
    public enum UserAgentType
    {
        /// <summary>
        /// Numbers start at 1 and PC agents come before mobile ones; stored settings may keep these
        /// numbers, so existing values must not be renumbered.
        /// </summary>
        [Description("Chrome34")]
        PcChrome34 = 1,

        /// <summary>
        /// Firefox
        /// </summary>
        [Description("FireFox30")]
        PcFireFox30 = 2,

        /// <summary>
        /// IE 10
        /// </summary>
        [Description("IE 10")]
        PcIE10 = 3,

        /// <summary>
        /// Wei Xin
        /// </summary>
        [Description("微信")]
        PcWeiXin = 4,

        /// <summary>
        /// Wei Xin
        /// </summary>
        [Description("微信")]
        MobileWeiXin = 5,

        /// <summary>
        /// iPhone IOS
        /// </summary>
        [Description("iPhone IOS")]
        iPhoneIOS = 6,

        /// <summary>
        /// iPhone IOS2
        /// </summary>
        [Description("iPhone IOS2")]
        iPhoneIOS2 = 7,

        /// <summary>
        /// iPhone IOS3
        /// </summary>
        [Description("iPhone IOS3")]
        iPhoneIOS3 = 8,

        /// <summary>
        /// iPhone IOS4
        /// </summary>
        [Description("iPhone IOS4")]
        iPhoneIOS4 = 9,

        /// <summary>
        /// iPhone IOS5
        /// </summary>
        [Description("iPhone IOS5")]
        iPhoneIOS5 = 10,

        /// <summary>
        /// iPhone IOS6
        /// </summary>
        [Description("iPhone IOS6")]
        iPhoneIOS6 = 11,

        /// <summary>
        /// iPod IOS2
        /// </summary>
        [Description("iPod IOS2")]
        iPodIOS2 = 12,

        /// <summary>
        /// iPod IOS4
        /// </summary>
        [Description("iPod IOS4")]
        iPodIOS4 = 13,

        /// <summary>
        /// iPod IOS5
        /// </summary>
        [Description("iPod IOS5")]
        iPodIOS5 = 14,

        /// <summary>
        /// iPad Ios3
        /// </summary>
        [Description("iPad IOS3")]
        iPadIOS3 = 15,

        /// <summary>
        /// iPad Ios4
        /// </summary>
        [Description("iPad IOS4")]
        iPadIOS4 = 16,

        /// <summary>
        /// iPad Ios5
        /// </summary>
        [Description("iPad IOS5")]
        iPadIOS5 = 17,

        /// <summary>
        /// iPad Ios6
        /// </summary>
        [Description("iPad IOS6")]
        iPadIOS6 = 18,

        /// <summary>
        /// Android OS 1.5
        /// </summary>
        [Description("Android OS 1.5")]
        AndroidOS15 = 19,

        /// <summary>
        /// Android OS 1.6
        /// </summary>
        [Description("Android OS 1.6")]
        AndroidOS16 = 20,

        /// <summary>
        /// Android OS 2.x
        /// </summary>
        [Description("Android OS 2.x")]
        AndroidOS2x = 21,

        /// <summary>
        /// Android OS 3.x
        /// </summary>
        [Description("Android OS 3.x")]
        AndroidOS3x = 22,

        /// <summary>
        /// Android OS 4.x
        /// </summary>
        [Description("Android OS 4.x")]
        AndroidOS4x = 23,

        /// <summary>
        /// Android Opera
        /// </summary>
        [Description("Android Opera")]
        AndroidOpera = 24,

        /// <summary>
        /// Android FireFox
        /// </summary>
        [Description("Android Firefox")]
        AndroidFirefox = 25,

        /// <summary>
        /// Windows Phone OS6.x
        /// </summary>
        [Description("Windows Phone OS6.x")]
        WindowsPhoneOS6x = 26,

        /// <summary>
        /// Windows Phone OS7.x
        /// </summary>
        [Description("Windows Phone OS7.x")]
        WindowsPhoneOS7x = 27
    }
}
