namespace YouBook.Properties {
    using System.Drawing;

    /// <summary>
    ///   强类型资源类，用于查找本地化的字符串和图片。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("YouBook.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap Bg_Btn_Gray_Normal => (Bitmap)ResourceManager.GetObject("Bg_Btn_Gray_Normal", resourceCulture);

        internal static Bitmap Bg_Btn_Gray_Press => (Bitmap)ResourceManager.GetObject("Bg_Btn_Gray_Press", resourceCulture);

        internal static Bitmap Btn_Close_1 => (Bitmap)ResourceManager.GetObject("Btn_Close_1", resourceCulture);

        internal static Bitmap Btn_Close_2 => (Bitmap)ResourceManager.GetObject("Btn_Close_2", resourceCulture);

        internal static Bitmap Btn_Close_3 => (Bitmap)ResourceManager.GetObject("Btn_Close_3", resourceCulture);

        internal static Bitmap Btn_Hover => (Bitmap)ResourceManager.GetObject("Btn_Hover", resourceCulture);

        internal static Bitmap Btn_Max_1 => (Bitmap)ResourceManager.GetObject("Btn_Max_1", resourceCulture);

        internal static Bitmap Btn_Max_2 => (Bitmap)ResourceManager.GetObject("Btn_Max_2", resourceCulture);

        internal static Bitmap Btn_Max_3 => (Bitmap)ResourceManager.GetObject("Btn_Max_3", resourceCulture);

        internal static Bitmap Btn_Min_1 => (Bitmap)ResourceManager.GetObject("Btn_Min_1", resourceCulture);

        internal static Bitmap Btn_Min_2 => (Bitmap)ResourceManager.GetObject("Btn_Min_2", resourceCulture);

        internal static Bitmap Btn_Min_3 => (Bitmap)ResourceManager.GetObject("Btn_Min_3", resourceCulture);

        internal static Bitmap Btn_Normal => (Bitmap)ResourceManager.GetObject("Btn_Normal", resourceCulture);

        internal static Bitmap Btn_Press => (Bitmap)ResourceManager.GetObject("Btn_Press", resourceCulture);

        internal static Bitmap Btn_Restore_1 => (Bitmap)ResourceManager.GetObject("Btn_Restore_1", resourceCulture);

        internal static Bitmap Btn_Restore_2 => (Bitmap)ResourceManager.GetObject("Btn_Restore_2", resourceCulture);

        internal static Bitmap Btn_Restore_3 => (Bitmap)ResourceManager.GetObject("Btn_Restore_3", resourceCulture);

        internal static Bitmap Btn_Syn_1 => (Bitmap)ResourceManager.GetObject("Btn_Syn_1", resourceCulture);

        internal static Bitmap Btn_filter_1 => (Bitmap)ResourceManager.GetObject("Btn_filter_1", resourceCulture);

        internal static Bitmap Btn_filter_2 => (Bitmap)ResourceManager.GetObject("Btn_filter_2", resourceCulture);

        internal static Bitmap Btn_filter_3 => (Bitmap)ResourceManager.GetObject("Btn_filter_3", resourceCulture);

        internal static Bitmap Download => (Bitmap)ResourceManager.GetObject("Download", resourceCulture);

        internal static Bitmap Frame_Hide_1 => (Bitmap)ResourceManager.GetObject("Frame_Hide_1", resourceCulture);

        internal static Bitmap Frame_Hide_2 => (Bitmap)ResourceManager.GetObject("Frame_Hide_2", resourceCulture);

        internal static Bitmap Frame_Show_1 => (Bitmap)ResourceManager.GetObject("Frame_Show_1", resourceCulture);

        internal static Bitmap Frame_Show_2 => (Bitmap)ResourceManager.GetObject("Frame_Show_2", resourceCulture);

        internal static Bitmap HoverBk => (Bitmap)ResourceManager.GetObject("HoverBk", resourceCulture);

        internal static Bitmap Popoup_1 => (Bitmap)ResourceManager.GetObject("Popoup_1", resourceCulture);

        internal static Bitmap Read => (Bitmap)ResourceManager.GetObject("Read", resourceCulture);

        internal static Bitmap Reload1 => (Bitmap)ResourceManager.GetObject("Reload1", resourceCulture);

        internal static Bitmap Reload2 => (Bitmap)ResourceManager.GetObject("Reload2", resourceCulture);

        internal static Bitmap SelBk => (Bitmap)ResourceManager.GetObject("SelBk", resourceCulture);

        internal static Bitmap Syn => (Bitmap)ResourceManager.GetObject("Syn", resourceCulture);

        internal static Bitmap SysSetting_1 => (Bitmap)ResourceManager.GetObject("SysSetting_1", resourceCulture);

        internal static Bitmap SysSetting_2 => (Bitmap)ResourceManager.GetObject("SysSetting_2", resourceCulture);

        internal static Bitmap SysSetting_3 => (Bitmap)ResourceManager.GetObject("SysSetting_3", resourceCulture);

        internal static Bitmap T1 => (Bitmap)ResourceManager.GetObject("T1", resourceCulture);

        internal static Bitmap T2 => (Bitmap)ResourceManager.GetObject("T2", resourceCulture);

        internal static Bitmap T3 => (Bitmap)ResourceManager.GetObject("T3", resourceCulture);

        internal static Bitmap T4 => (Bitmap)ResourceManager.GetObject("T4", resourceCulture);

        internal static Bitmap addBtn1 => (Bitmap)ResourceManager.GetObject("addBtn1", resourceCulture);

        internal static Bitmap addBtn2 => (Bitmap)ResourceManager.GetObject("addBtn2", resourceCulture);

        internal static Bitmap arror_down_1 => (Bitmap)ResourceManager.GetObject("arror_down_1", resourceCulture);

        internal static Bitmap arror_down_2 => (Bitmap)ResourceManager.GetObject("arror_down_2", resourceCulture);

        internal static Bitmap arror_down_3 => (Bitmap)ResourceManager.GetObject("arror_down_3", resourceCulture);

        internal static Bitmap arror_right_1 => (Bitmap)ResourceManager.GetObject("arror_right_1", resourceCulture);

        internal static Bitmap arror_right_2 => (Bitmap)ResourceManager.GetObject("arror_right_2", resourceCulture);

        internal static Bitmap arror_right_3 => (Bitmap)ResourceManager.GetObject("arror_right_3", resourceCulture);

        internal static Bitmap book0 => (Bitmap)ResourceManager.GetObject("book0", resourceCulture);

        internal static Bitmap book1 => (Bitmap)ResourceManager.GetObject("book1", resourceCulture);

        internal static Bitmap book_32 => (Bitmap)ResourceManager.GetObject("book_32", resourceCulture);

        internal static Bitmap bottom => (Bitmap)ResourceManager.GetObject("bottom", resourceCulture);

        internal static Bitmap btn_green_1 => (Bitmap)ResourceManager.GetObject("btn_green_1", resourceCulture);

        internal static Bitmap btn_green_2 => (Bitmap)ResourceManager.GetObject("btn_green_2", resourceCulture);

        internal static Bitmap btn_green_3 => (Bitmap)ResourceManager.GetObject("btn_green_3", resourceCulture);

        internal static Bitmap btn_tab => (Bitmap)ResourceManager.GetObject("btn_tab", resourceCulture);

        internal static Bitmap caption => (Bitmap)ResourceManager.GetObject("caption", resourceCulture);

        internal static Bitmap cover => (Bitmap)ResourceManager.GetObject("cover", resourceCulture);

        internal static Bitmap del_1 => (Bitmap)ResourceManager.GetObject("del_1", resourceCulture);

        internal static Bitmap del_2 => (Bitmap)ResourceManager.GetObject("del_2", resourceCulture);

        internal static Bitmap end => (Bitmap)ResourceManager.GetObject("end", resourceCulture);

        internal static Bitmap font1 => (Bitmap)ResourceManager.GetObject("font1", resourceCulture);

        internal static Bitmap font2 => (Bitmap)ResourceManager.GetObject("font2", resourceCulture);

        internal static Bitmap fontd1 => (Bitmap)ResourceManager.GetObject("fontd1", resourceCulture);

        internal static Bitmap fontd2 => (Bitmap)ResourceManager.GetObject("fontd2", resourceCulture);

        internal static Bitmap fontx1 => (Bitmap)ResourceManager.GetObject("fontx1", resourceCulture);

        internal static Bitmap fontx2 => (Bitmap)ResourceManager.GetObject("fontx2", resourceCulture);

        internal static Bitmap input_enter => (Bitmap)ResourceManager.GetObject("input_enter", resourceCulture);

        internal static Bitmap lian => (Bitmap)ResourceManager.GetObject("lian", resourceCulture);

        internal static Bitmap next1 => (Bitmap)ResourceManager.GetObject("next1", resourceCulture);

        internal static Bitmap next2 => (Bitmap)ResourceManager.GetObject("next2", resourceCulture);

        internal static Bitmap prev1 => (Bitmap)ResourceManager.GetObject("prev1", resourceCulture);

        internal static Bitmap prev2 => (Bitmap)ResourceManager.GetObject("prev2", resourceCulture);

        internal static Bitmap synBg0 => (Bitmap)ResourceManager.GetObject("synBg0", resourceCulture);

        internal static Bitmap synBg1 => (Bitmap)ResourceManager.GetObject("synBg1", resourceCulture);

        internal static Bitmap theme0 => (Bitmap)ResourceManager.GetObject("theme0", resourceCulture);

        internal static Bitmap theme1 => (Bitmap)ResourceManager.GetObject("theme1", resourceCulture);

        internal static Bitmap theme2 => (Bitmap)ResourceManager.GetObject("theme2", resourceCulture);

        internal static Bitmap theme3 => (Bitmap)ResourceManager.GetObject("theme3", resourceCulture);

        internal static Bitmap theme4 => (Bitmap)ResourceManager.GetObject("theme4", resourceCulture);

        internal static Bitmap theme5 => (Bitmap)ResourceManager.GetObject("theme5", resourceCulture);

        internal static Bitmap warning => (Bitmap)ResourceManager.GetObject("warning", resourceCulture);

        internal static Bitmap zuti1 => (Bitmap)ResourceManager.GetObject("zuti1", resourceCulture);

        internal static Bitmap zuti2 => (Bitmap)ResourceManager.GetObject("zuti2", resourceCulture);

        internal static Bitmap 完 => (Bitmap)ResourceManager.GetObject("完", resourceCulture);

        internal static Bitmap 新 => (Bitmap)ResourceManager.GetObject("新", resourceCulture);

        internal static Bitmap 连 => (Bitmap)ResourceManager.GetObject("连", resourceCulture);

        internal static string read1 => ResourceManager.GetString("read1", resourceCulture);

        internal static string status_add_book => ResourceManager.GetString("status_add_book", resourceCulture);

        internal static string status_add_count => ResourceManager.GetString("status_add_count", resourceCulture);

        internal static string status_add_nonew => ResourceManager.GetString("status_add_nonew", resourceCulture);

        internal static string status_book_removed => ResourceManager.GetString("status_book_removed", resourceCulture);

        internal static string status_cancel => ResourceManager.GetString("status_cancel", resourceCulture);

        internal static string status_newchapter_num => ResourceManager.GetString("status_newchapter_num", resourceCulture);

        internal static string status_not_exist => ResourceManager.GetString("status_not_exist", resourceCulture);

        internal static string status_progress_num => ResourceManager.GetString("status_progress_num", resourceCulture);

        internal static string status_update_book => ResourceManager.GetString("status_update_book", resourceCulture);

        internal static string status_update_count => ResourceManager.GetString("status_update_count", resourceCulture);

        internal static string status_update_nonew => ResourceManager.GetString("status_update_nonew", resourceCulture);
    }
}
