/*
 * Lets code on any thread call a control's methods and read or write properties by name through
 * reflection. Each public entry checks that the control is not null and the name is not empty. If
 * the control's InvokeRequired is true, it re-calls itself through control.Invoke with one of the
 * private delegates, so the same checks and the reflection work run on the control's own thread.
 * Get and Set share GetPropertyInfo and accept an optional noncontrol object whose property is
 * accessed instead, while the control still decides the thread. Bad input or a member that cannot
 * be found raises an exception.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Amib.Threading;

namespace YouBook
{
    /// <summary>
    /// InvokeHelper類別。
    /// 解決Control不能跨thread存取的方法
    /// </summary>
    public class InvokeHelper
    {
        #region 屬性介面
        /// <summary>
        /// Delegate shapes matching Invoke and the three- and four-argument Get and Set overloads,
        /// so those methods can be wrapped and marshalled with control.Invoke.
        /// </summary>
        delegate object InvokeMethodDelegate(Control control, string methodName, params object[] args);
        delegate object GetPropertyDelegate(Control control, object noncontrol, string propertyName);
        delegate void SetPropertyDelegate(Control control, object noncontrol, string propertyName, object value);
        #endregion // 屬性介面

        /// <summary>
        /// Looks up the public property on noncontrol's runtime type when it is given, otherwise on
        /// the control's type, so the type searched matches the object Get or Set will use. It
        /// throws instead of returning null when the control is null, the name is empty or no
        /// property has that name.
        /// </summary>
        private static PropertyInfo GetPropertyInfo(Control control, object noncontrol, string propertyName)
        {
            PropertyInfo info = null;
            Type type;

            // 檢查引數; 如果出現下列狀況則播放異常:
            // control 是空的
            // propertyName 是空的
            if (null != control && !string.IsNullOrEmpty(propertyName))
            {
                if (noncontrol != null)
                {
                    type = noncontrol.GetType();
                }
                else
                {
                    type = control.GetType();
                }
                // GetProperty matches the name case-sensitively and throws AmbiguousMatchException
                // if the type exposes more than one property with that name.
                info = type.GetProperty(propertyName);
                if (info == null)
                    throw new InvalidOperationException(string.Format("找不到屬性: {0}, 對應型別: {1}", propertyName, type.ToString()));
            }
            else
                throw new ArgumentNullException("invalid input: control. input null");
            return info;
        }

        /// <summary>
        /// 跨thread方式，呼叫control method
        /// control : 介面控制項
        /// methodName : 函式名稱
        /// args : 傳進函式的參數列，參數依序填入即可
        /// 如果函式沒有傳入值，則只需要填入 control, methodName，後面的參數請留空
        /// </summary>
        /// <param name="control">指定 Control 控制項</param>
        public static object Invoke(Control control, string methodName, params object[] args)
        {
            Type[] types;
            int loop;

            // 檢查引數; 如果出現下列狀況則播放異常:
            // control 是空的
            // methodName 是空的
            if (null != control && !string.IsNullOrEmpty(methodName))
            {
                // 如果 control.InvokeRequired 是 true, 表示非同執行緒存取, 
                // 需轉換為委派執行緒存取.
                if (control.InvokeRequired)
                {
                    // control.Invoke blocks until the control's thread runs this same method and
                    // hands back its return value; args is packed as one element, so the
                    // re-entered call receives it as its args parameter rather than spread out.
                    return control.Invoke(new InvokeMethodDelegate(InvokeHelper.Invoke), new object[] { control, methodName, args });
                }
                else
                {
                    MethodInfo method = null;
                    // A null args array (an explicit null passed as the params argument) and an
                    // empty one both select the overload with no parameters.
                    if (args != null)
                    {
                        if (args.Length > 0)
                        {
                            // 取得args傳進來的所有參數，包括參數型態
                            types = new Type[args.Length];
                            // Null entries leave their slot in types null; the by-name lookup
                            // below handles that case.
                            for (loop = 0; loop < args.Length; loop++)
                            {
                                if (args[loop] != null)
                                    types[loop] = args[loop].GetType();
                            }
                            // 取得函式名稱及參數（有空的參數時無從得知型態，只以名稱尋找）
                            method = Array.IndexOf(args, null) < 0 ? control.GetType().GetMethod(methodName, types) : control.GetType().GetMethod(methodName);
                        }
                        else
                        {
                            // 取得函式名稱並指定無參數
                            method = control.GetType().GetMethod(methodName, Type.EmptyTypes);
                        }
                    }
                    else
                    {
                        // 取得函式名稱並指定無參數
                        method = control.GetType().GetMethod(methodName, Type.EmptyTypes);
                    }
                    
                    // 判斷取出來的函式是否為空，若否則執行
                    if (null != method)
                        return method.Invoke(control, args);
                    else
                        throw new InvalidOperationException("can not find method");
                }
            }
            else
                throw new ArgumentNullException("invalid input");
        }

        /// <summary>
        /// 指定 Get 控制項之屬性
        /// </summary>
        /// <param name="control">指定 Get 控制項</param>
        /// <param name="propertyName">指定 Get 控制項屬性名稱</param>
        /// <returns></returns>
        public static object Get(Control control, string propertyName)
        {
            // Reads the property from the control itself; the null noncontrol makes
            // GetPropertyInfo search the control's type.
            return Get(control, null, propertyName);
        }

        /// <summary>
        /// 指定 Get 控制項之屬性
        /// </summary>
        /// <param name="control">指定 Get 控制項</param>
        /// <param name="noncontrol">指定 Get 非控制項 (此參數可設為空, WinForm GetType() 會自行偵測)</param>
        /// <param name="propertyName">指定 Get 控制項屬性名稱</param>
        /// <returns></returns>
        public static object Get(Control control, object noncontrol, string propertyName)
        {
            PropertyInfo info;

            // 檢查引數; 如果出現下列狀況則播放異常:
            // control 是空的
            // propertyName 是空的
            if (null != control && !string.IsNullOrEmpty(propertyName))
            {
                // 如果 control.InvokeRequired 是 true, 表示非同執行緒存取, 
                // 需轉換為委派執行緒存取.
                if (control.InvokeRequired)
                {
                    // Re-enters the three-argument Get on the control's thread and returns the
                    // value it reads there.
                    return control.Invoke(new GetPropertyDelegate(InvokeHelper.Get), new object[] { control, noncontrol, propertyName });
                }
                else
                {
                    info = GetPropertyInfo(control, noncontrol, propertyName);
                    // The object read from is the one whose type GetPropertyInfo searched, so info
                    // belongs to obj; for example Get(form, list, "Count") reads list.Count on
                    // form's thread, and a property without a getter raises FieldAccessException.
                    object obj = noncontrol != null ? noncontrol : control;
                    if (null != info)
                    {
                        // info.CanRead 屬性可判斷屬性是否可讀
                        if (info.CanRead)
                            return info.GetValue(obj, null);
                        else
                            throw new FieldAccessException(string.Format("The property that is not canRead. type: {0}, property: {1}", obj.GetType().ToString(), propertyName));
                    }
                    else
                        return null;
                }
            }
            else
                throw new ArgumentNullException("invalid input");
        }

        /// <summary>
        /// 指定 Set 控制項之屬性
        /// </summary>
        /// <param name="control">指定 Get 控制項</param>
        /// <param name="propertyName">指定 Get 控制項屬性名稱</param>
        /// <param name="value">設定值</param>
        public static void Set(Control control, string propertyName, object value)
        {
            // Writes the property on the control itself, passing null as noncontrol.
            Set(control, null, propertyName, value);
        }

        /// <summary>
        ///  指定 Set 控制項之屬性
        /// </summary>
        /// <param name="control">指定 Get 控制項</param>
        /// <param name="noncontrol">指定 Get 非控制項 (此參數可設為空, WinForm GetType() 會自行偵測)</param>
        /// <param name="propertyName">指定 Get 控制項屬性名稱</param>
        /// <param name="value">設定值</param>
        public static void Set(Control control, object noncontrol, string propertyName, object value)
        {
            PropertyInfo info;

            // 檢查引數; 如果出現下列狀況則播放異常:
            // control 是空的
            // propertyName 是空的
            if (null != control && !string.IsNullOrEmpty(propertyName))
            {
                // 如果 control.InvokeRequired 是 true, 表示非同執行緒存取, 
                // 需轉換為委派執行緒存取.
                if (control.InvokeRequired)
                {
                    // control.Invoke waits for the call on the control's thread to finish, so the
                    // value has been written, or its exception raised, before Set returns.
                    control.Invoke(new SetPropertyDelegate(InvokeHelper.Set), new object[] { control, noncontrol, propertyName, value });
                }
                else
                {
                    info = GetPropertyInfo(control, noncontrol, propertyName);
                    // As in Get, the target object and the type searched for info agree; a
                    // property without a setter raises FieldAccessException.
                    object obj = noncontrol != null ? noncontrol : control;
                    if (null != info)
                    {
                        // info.CanWrite 屬性可判斷屬性是否可寫
                        if (info.CanWrite)
                            info.SetValue(obj, value, null);
                        else
                            throw new FieldAccessException(string.Format("The property that is not canWrite. type: {0}, property: {1}", obj.GetType().ToString(), propertyName));
                    }
                }
            }
            else
                throw new ArgumentNullException("invalid input: control. input null");
        }
    }
}
