using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

using AssemblyResolution;
using MetadataHandles;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace MetadataHandles
{
    class MetadataTokenResolver
    {
        internal static System.ModuleHandle ModuleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token) {
            return ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token) {
            return ModuleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetadataTokenResolver()
        {
        }
    }
}

namespace AssemblyResolution
{
	class AssemblyResolver
	{
		private Hashtable loadedAssemblies;


		private static Boolean initialized;


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AssemblyResolver()
		{
			AppDomain currentDomain = AppDomain.CurrentDomain;
            
			currentDomain.AssemblyResolve += new System.ResolveEventHandler(this.OnAssemblyResolve);
		}
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void EnsureInitialized()
		{
			if (!initialized)
			{
				initialized = true;
				new AssemblyResolver();
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
            
			if (loadedAssemblies == null)
				loadedAssemblies = new Hashtable();
            
			if (loadedAssemblies[GetShortName(args.Name.Trim())] == null)
			{
				try
				{
					RSACryptoServiceProvider.UseMachineKeyStore = true;
					MD5 mD5 = new MD5CryptoServiceProvider();
					byte[] bytes = Encoding.Unicode.GetBytes(GetShortName(args.Name.Trim()));
					byte[] data = mD5.ComputeHash(bytes);
                    
					string name = StringHolder.StringTable.GetString(14412) + Convert.ToBase64String(data);
                    
					Stream manifestResourceStream = typeof(AssemblyResolver).Assembly.GetManifestResourceStream(name);
					if (manifestResourceStream != null)
					{
						BinaryReader binaryReader = new BinaryReader(manifestResourceStream);
						binaryReader.BaseStream.Position = 0L;
						byte[] array = new byte[manifestResourceStream.Length];
						binaryReader.Read(array, 0, array.Length);
						binaryReader.Close();
                        
						Assembly assembly = Assembly.Load(array);
						loadedAssemblies.Add(GetShortName(assembly.FullName.Trim()), assembly);
					}
				}
				catch (Exception)
				{
				}
			}
			string key = "";
			Assembly result = null;
			try
			{
				key = GetShortName(args.Name.Trim());


				if (loadedAssemblies[key] != null)
					result = (Assembly)loadedAssemblies[key];
			}
			catch (Exception)
			{
                
			}
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetShortName(string assemblyName)
		{
			string result = assemblyName.Trim();
            
			int num = result.IndexOf(',');
			if (num >= 0)
				result = result.Substring(0, num);
			return result;
		}
	}
}
internal class NameIndex
{
    internal static Dictionary<string, int> ThemeIndex;
}
internal class Program
{
	[STAThread]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private static void Main()
	{
		AssemblyResolver.EnsureInitialized();

		Bootstrap.SingleInstanceLauncher.RunSingleInstance();
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static Program() { AssemblyResolver.EnsureInitialized(); }
}
namespace YouBook
{
	// 返回回调
	public delegate void Callback(object Item);
}

/// <summary>
/// 返回类型
/// </summary>
public enum ResultType
{
    /// <summary>
    /// 字符串
    /// </summary>
    String,

    /// <summary>
    /// 字节
    /// </summary>
    Byte,
};

/// <summary>
/// 获取Post数据类型
/// </summary>
public enum PostDataType
{
    /// <summary>
    /// 字符串
    /// </summary>
    String,

    /// <summary>
    /// 字节流
    /// </summary>
    Byte,

    /// <summary>
    /// 直接从文件里读取Byte
    /// </summary>
    FilePath,
}
public enum ResultCookieType
{
    /// <summary>
    /// 字符串
    /// </summary>
    String,

    /// <summary>
    /// Cookie集合
    /// </summary>
    CookieCollection
}
namespace YouBook
{
	// 构建线程的方向
	public enum Enum_Direction
	{
		none,
		prev,
		next
	};


	// Tabs的默认显示
	public enum Enum_tabs
	{
		none,

		// 我的书架的显示
		books,

		// 最新上架的显示
		top,

		//全文搜索的显示
		search
	};
}
