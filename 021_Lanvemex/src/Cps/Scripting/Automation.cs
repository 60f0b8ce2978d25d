/*
 * Exposes the application to scripts: it lists an interface's methods and properties as text by
 * reflection, returns a new version-info object, and loads a shape file into a view model. Each
 * loaded view model is stored in the static DataPool under a fresh Guid. The caller gets a
 * GradingShapeAutomation that holds only that key and later looks the view model up in the same
 * pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Cps.Scripting
{
    internal sealed class Automation : IAutomation
    {
        /// <summary>
        /// Shared by every automation handle: keys are issued in LoadGradingShape, and
        /// GradingShapeAutomation reads the shape view models back by key.
        /// </summary>
        public static readonly Dictionary<Guid, object> DataPool = new Dictionary<Guid, object>();

        /// <summary>
        /// Resolved once from the dependency injection container and used to wrap loaded shape data
        /// in view models.
        /// </summary>
        public static readonly Lanvemex.Components.ViewModelFactory.IFactory VMFactory = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.ViewModelFactory.IFactory>();

        /// <summary>
        /// Help by reflection
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static string HelpByRefelection<T>() where T:IAutomationBase
        {
            var sb = new StringBuilder();
            var members = typeof(T).GetMembers();
            var argumentList = new List<string>();
            var functionNameList = new List<string>();
            var functionDescriptionList = new List<string>();

            // Sorting by MemberType puts methods (MemberTypes.Method is 8) before properties (16),
            // so the listing shows all methods first and then all properties.
            foreach (var member in members.OrderBy(a => a.MemberType))
            {
                switch (member.MemberType)
                {
                    case System.Reflection.MemberTypes.Method:
                        {
                            var m = (System.Reflection.MethodInfo)member;

                            var returnTypeName = m.ReturnParameter?.ParameterType.Name ?? "void";

                            // Property get_ and set_ accessors are methods with IsSpecialName set;
                            // skipping them means each property appears only once, through the
                            // Property case.
                            if (m.IsSpecialName)//是个property方法
                                continue;
                            argumentList.Add(returnTypeName);
                            functionNameList.Add(m.Name);

                            var message = new StringBuilder("(");

                            var isFirst = true;
                            var paraList = m.GetParameters();
                            foreach (var para in paraList)
                            {
                                if (isFirst)
                                    isFirst = false;
                                else
                                {
                                    message.Append(" , ");
                                }
                                // For SaveAs(string fileName) this builds (String fileName) {},
                                // and with a bool return the final line reads Boolean
                                // SaveAs(String fileName) {}.
                                message.Append($"{para.ParameterType.Name} {para.Name}");
                            }
                            message.Append(") {}");
                            functionDescriptionList.Add(message.ToString());
                        }
                        break;
                    case System.Reflection.MemberTypes.Property:
                        var p = (System.Reflection.PropertyInfo)member;
                        argumentList.Add(p.PropertyType.Name);
                        functionNameList.Add(p.Name);

                        var funcDef = new StringBuilder("() {");

                        if (p.CanRead)
                        {
                            funcDef.Append(" get;");
                        }
                        if (p.CanWrite)
                        {
                            funcDef.Append(" set;");
                        }
                        // A read-write string property Name adds String, Name and () { get; set; }
                        // to the three lists.
                        functionDescriptionList.Add(funcDef + " }");
                        break;
                    default:
                        continue;
                }
            }

            // The widest type name sets the column width; if T exposes no methods or properties
            // the lists are empty and Max throws InvalidOperationException.
            var maxLength = argumentList.Max(a => a.Length);

            for (var i = 0; i < argumentList.Count; i++)
            {
                // With Boolean (7 characters) as the widest type, String is padded to 7, giving
                // String  Name() { get; set; } with two spaces before the name.
                var line = $"{argumentList[i].PadRight(maxLength)} {functionNameList[i]}{functionDescriptionList[i]}";
                sb.AppendLine(line);

            }
            return sb.ToString();
        }

        /// <summary>
        /// 得到所有支持的函数
        /// </summary>
        /// <returns></returns>
        string IAutomationBase.Help()
        {
            return HelpByRefelection<IAutomation>();
        }

        /// <summary>
        /// 获取应用程序的信息
        /// </summary>
        /// <returns></returns>
        IVersionInfoAutomation IAutomation.GetVersionInfo()
        {
            return new A.VersionInfoAutomation();
        }

        /// <summary>
        /// 加载一个Shape PCS
        /// </summary>
        /// <param name="filename">要加载的文件的全路径</param>
        /// <returns></returns>
        IGradingShapeAutomation IAutomation.LoadGradingShape(string filename)
        {
            var shapeData = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Data.PatternData.Shape.IShapeData>();
            // If LoadFile returns false, null is returned and nothing is added to the pool.
            if (shapeData.LoadFile(filename))
            {
                // The result of LoadTemplates is not checked; the shape is pooled either way.
                var success = Lanvemex.DependencyInjectionFactory.GetInstance<Lanvemex.Components.Data.ITemplateManager>().LoadTemplates(shapeData);

                var shapeVM = VMFactory.GetShapeDataViewModel(shapeData);
                var key = Guid.NewGuid();
                // The pool keeps the view model; the returned handle holds only the key and
                // resolves the view model on each access.
                DataPool.Add(key, shapeVM);
                return new GradingShapeAutomation(key);
            }
            else
                return null;
        }
    }
}
