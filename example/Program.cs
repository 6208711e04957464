using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.GraphicsData;
using TalroNix.Utilities.Library.FormLibrary.Print_Preview;

namespace TalroNix.Example
{
    /// <summary>
    /// Does what the host application does before it calls the libraries: opens the project file
    /// (creating it when new), sets the shared statics, then calls the public method the user names
    /// and prints what it returns. It keeps the message loop running while a form it opened is open.
    /// </summary>
    internal static class Program
    {
        private const string Usage =
            "usage: Example.exe <project file> [Class.Property=value ...] <Class> <Method> [argument ...]";

        /// <summary>
        /// Forms the called method opens need a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // Exit codes: 2 bad usage, 1 the method threw, 0 success.
            if (args.Length < 3)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            string saveLocation = Path.GetFullPath(args[0]);
            GlobalVariable.SaveLocation = saveLocation;
            GlobalVariable.ErrorLocation = saveLocation + ".errors.log";

            int next = 1;
            // Leading arguments with '=' set static properties; the first without '=' is the
            // class.
            for (; next < args.Length && args[next].Contains("="); next++)
            {
                // Split at the first '=' only, so values may hold '='.
                string[] pair = args[next].Split(new[] { '=' }, 2);
                // All before the last dot is the class, which may include its namespace; a dot is
                // required.
                int dot = pair[0].LastIndexOf('.');
                PropertyInfo property = FindType(pair[0].Substring(0, dot))
                    .GetProperty(pair[0].Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
                property.SetValue(null, Convert(pair[1], property.PropertyType));
            }
            if (args.Length - next < 2)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            // Checked after the assignments, which may change SaveLocation.
            if (!File.Exists(GlobalVariable.SaveLocation))
                new SQLCommandLibrary().CreateTempTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation);

            Type type = FindType(args[next]);
            string[] values = args.Skip(next + 2).ToArray();
            // Matched by name and argument count only; among same-count overloads the pick is not
            // fixed.
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == args[next + 1] && m.GetParameters().Length == values.Length);
            if (method == null)
            {
                Console.Error.WriteLine($"{type.Name} has no public {args[next + 1]} taking {values.Length} argument(s)");
                return 2;
            }

            ParameterInfo[] parameters = method.GetParameters();
            object[] arguments = parameters
                .Select((p, i) => Convert(values[i], p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType))
                .ToArray();
            object target = method.IsStatic ? null : Activator.CreateInstance(type);
            // A report preview gets the host's render callback at its plainest: the page's two diagonals.
            if (target is PrintPreview preview)
                preview.RenderEvent = g => { g.DrawLine(Pens.Black, 0, 0, 595, 842); g.DrawLine(Pens.Black, 595, 0, 0, 842); };

            try
            {
                // A void method returns null, printed as (done).
                Print(method.Invoke(target, arguments));
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
            // Invoke writes ref and out results back into arguments.
            foreach (ParameterInfo p in parameters.Where(p => p.ParameterType.IsByRef))
            {
                Console.Write(p.Name + " = ");
                Print(arguments[p.Position]);
            }

            // Pumps messages for forms the method showed until the last one closes.
            while (Application.OpenForms.Count > 0)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return 0;
        }

        /// <summary>
        /// Loads every DLL beside the executable first so types in unreferenced assemblies are
        /// found; native DLLs are skipped.
        /// </summary>
        private static Type FindType(string name)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(folder, "*.dll").Where(f => !f.EndsWith(".resources.dll")))
            {
                try { Assembly.LoadFrom(file); } catch (BadImageFormatException) { }
            }
            return AppDomain.CurrentDomain.GetAssemblies()
                       .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                       .FirstOrDefault(t => t.IsPublic && (t.FullName == name || t.Name == name))
                   ?? throw new ArgumentException("no public class named " + name);
        }

        /// <summary>
        /// "1, 2,3" gives int[] {1, 2, 3}; an empty string gives an empty array.
        /// </summary>
        private static object Convert(string value, Type type)
        {
            if (type.IsArray)
            {
                string[] items = value.Length == 0 ? new string[0] : value.Split(',');
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Convert(items[i].Trim(), type.GetElementType()), i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
                return Activator.CreateInstance(type, Convert(value, type.GetGenericArguments()[0].MakeArrayType()));
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static void Print(object result)
        {
            switch (result)
            {
                case null:
                    Console.WriteLine("(done)");
                    break;
                case DataTable table:
                    Console.WriteLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                    foreach (DataRow row in table.Rows) Console.WriteLine(string.Join("\t", row.ItemArray));
                    break;
                // Must precede IEnumerable, or a string prints one character per line.
                case string text:
                    Console.WriteLine(text);
                    break;
                case IEnumerable items:
                    foreach (object item in items) Console.WriteLine(item);
                    break;
                default:
                    Console.WriteLine(result);
                    break;
            }
        }
    }
}
