using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace A
{
	internal sealed class MethodProxyBinder
	{
		private static readonly ModuleHandle moduleHandle;

		static MethodProxyBinder() {
			moduleHandle = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
		}

		public static void Bind(int typeToken, int methodToken, int declaringTypeToken) {
			Type proxyType;
			MethodInfo target;
			try {
				proxyType = Type.GetTypeFromHandle(moduleHandle.ResolveTypeHandle(typeToken));
				object method;
				if (declaringTypeToken == 16777215) {
					method = MethodBase.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken));
				}
				else {
					method = MethodBase.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken), moduleHandle.ResolveTypeHandle(declaringTypeToken));
				}
				target = (MethodInfo)method;
			}
			catch (Exception) {
				throw;
			}
			foreach (FieldInfo field in proxyType.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetField)) {
				try {
					Delegate proxy;
					if (target.IsStatic) {
						proxy = Delegate.CreateDelegate(field.FieldType, target);
					}
					else {
						ParameterInfo[] parameters = target.GetParameters();
						int count = parameters.Length + 1;
						Type[] types = new Type[count];
						if (target.DeclaringType.IsValueType) {
							types[0] = target.DeclaringType.MakeByRefType();
						}
						else {
							types[0] = typeof(object);
						}
						for (int index = 1; index < count; index++) {
							types[index] = parameters[index - 1].ParameterType;
						}
						DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, target.ReturnType, types, proxyType, true);
						ILGenerator iLGenerator = dynamicMethod.GetILGenerator();
						iLGenerator.Emit(OpCodes.Ldarg_0);
						if (count > 1) {
							iLGenerator.Emit(OpCodes.Ldarg_1);
						}
						if (count > 2) {
							iLGenerator.Emit(OpCodes.Ldarg_2);
						}
						if (count > 3) {
							iLGenerator.Emit(OpCodes.Ldarg_3);
						}
						if (count > 4) {
							for (int argument = 4; argument < count; argument++) {
								iLGenerator.Emit(OpCodes.Ldarg_S, (byte)argument);
							}
						}
						iLGenerator.Emit(field.IsFamilyOrAssembly ? OpCodes.Callvirt : OpCodes.Call, target);
						iLGenerator.Emit(OpCodes.Ret);
						proxy = dynamicMethod.CreateDelegate(proxyType);
					}
					field.SetValue(null, proxy);
				}
				catch (Exception) {
				}
			}
		}
	}

	internal sealed class ConstructorProxyBinder
	{
		private static readonly ModuleHandle moduleHandle;

		static ConstructorProxyBinder() {
			moduleHandle = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
		}

		public static void Bind(int typeToken, int methodToken, int declaringTypeToken) {
			Type proxyType;
			ConstructorInfo constructorInfo;
			try {
				proxyType = Type.GetTypeFromHandle(moduleHandle.ResolveTypeHandle(typeToken));
				object method;
				if (declaringTypeToken == 16777215) {
					method = MethodBase.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken));
				}
				else {
					method = MethodBase.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken), moduleHandle.ResolveTypeHandle(declaringTypeToken));
				}
				constructorInfo = (ConstructorInfo)method;
			}
			catch (Exception) {
				throw;
			}
			foreach (FieldInfo field in proxyType.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetField)) {
				try {
					ParameterInfo[] parameters = constructorInfo.GetParameters();
					int count = parameters.Length;
					Type[] types = new Type[count];
					for (int index = 0; index < count; index++) {
						types[index] = parameters[index].ParameterType;
					}
					DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, constructorInfo.DeclaringType, types, proxyType, true);
					ILGenerator iLGenerator = dynamicMethod.GetILGenerator();
					if (count > 0) {
						iLGenerator.Emit(OpCodes.Ldarg_0);
					}
					if (count > 1) {
						iLGenerator.Emit(OpCodes.Ldarg_1);
					}
					if (count > 2) {
						iLGenerator.Emit(OpCodes.Ldarg_2);
					}
					if (count > 3) {
						iLGenerator.Emit(OpCodes.Ldarg_3);
					}
					if (count > 4) {
						for (int argument = 4; argument < count; argument++) {
							iLGenerator.Emit(OpCodes.Ldarg_S, (byte)argument);
						}
					}
					iLGenerator.Emit(OpCodes.Newobj, constructorInfo);
					iLGenerator.Emit(OpCodes.Ret);
					Delegate proxy = dynamicMethod.CreateDelegate(proxyType);
					field.SetValue(null, proxy);
				}
				catch (Exception) {
				}
			}
		}
	}

	[DebuggerDisplay("{Name}")]
	internal sealed class PrintPlaceholder
	{
		public const string PrintTitleSign = "@";

		private readonly TAC kind;

		private readonly string textId;

		public TAC Kind {
			get {
				return this.kind;
			}
		}

		public string NameWithTitle {
			get {
				return USC.J(FJC.J(3484), FJC.J(3501), FDP.WH(this));
			}
		}

		public string Name {
			get {
				return TFC.J(FJC.J(3504), FDP.WH(this));
			}
		}

		public string TextId {
			get {
				return this.textId;
			}
		}

		public string Text {
			get {
				return LSC.J(GLC.J(), AVP.WH(this)).ToString();
			}
		}

		public PrintPlaceholder(TAC kind, string textId) {
			this.kind = kind;
			this.textId = textId;
		}
	}

	internal sealed class ValueTypeConstructorProxyBinder
	{
		private static readonly ModuleHandle moduleHandle;

		static ValueTypeConstructorProxyBinder() {
			moduleHandle = Assembly.GetExecutingAssembly().GetModules()[0].ModuleHandle;
		}

		public static void Bind(int typeToken, int methodToken, int declaringTypeToken) {
			Type proxyType;
			ConstructorInfo constructorInfo;
			try {
				proxyType = Type.GetTypeFromHandle(moduleHandle.ResolveTypeHandle(typeToken));
				object method;
				if (declaringTypeToken == 16777215) {
					method = MethodBase.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken));
				}
				else {
					method = MethodBase.GetMethodFromHandle(moduleHandle.ResolveMethodHandle(methodToken), moduleHandle.ResolveTypeHandle(declaringTypeToken));
				}
				constructorInfo = (ConstructorInfo)method;
			}
			catch (Exception) {
				throw;
			}
			foreach (FieldInfo field in proxyType.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetField)) {
				try {
					ParameterInfo[] parameters = constructorInfo.GetParameters();
					int count = parameters.Length + 1;
					Type[] types = new Type[count];
					types[0] = constructorInfo.DeclaringType.MakeByRefType();
					for (int index = 1; index < count; index++) {
						types[index] = parameters[index - 1].ParameterType;
					}
					DynamicMethod dynamicMethod = new DynamicMethod(string.Empty, null, types, proxyType, true);
					ILGenerator iLGenerator = dynamicMethod.GetILGenerator();
					if (count > 0) {
						iLGenerator.Emit(OpCodes.Ldarg_0);
					}
					if (count > 1) {
						iLGenerator.Emit(OpCodes.Ldarg_1);
					}
					if (count > 2) {
						iLGenerator.Emit(OpCodes.Ldarg_2);
					}
					if (count > 3) {
						iLGenerator.Emit(OpCodes.Ldarg_3);
					}
					if (count > 4) {
						for (int argument = 4; argument < count; argument++) {
							iLGenerator.Emit(OpCodes.Ldarg_S, (byte)argument);
						}
					}
					iLGenerator.Emit(OpCodes.Call, constructorInfo);
					iLGenerator.Emit(OpCodes.Ret);
					Delegate proxy = dynamicMethod.CreateDelegate(proxyType);
					field.SetValue(null, proxy);
				}
				catch (Exception) {
				}
			}
		}
	}

	internal static class PrintPlaceholders
	{
		private static readonly List<PrintPlaceholder> placeholders;

		public static IEnumerable<PrintPlaceholder> All {
			get {
				return Enumerable.AsEnumerable(PrintPlaceholders.placeholders);
			}
		}

		static PrintPlaceholders() {
			PrintPlaceholders.placeholders = JNP.J();
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2924), FJC.J(3515)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2928), FJC.J(3576)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2932), FJC.J(3645)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2936), FJC.J(3704)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2940), FJC.J(3759)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2944), FJC.J(3834)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2948), FJC.J(3907)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2952), FJC.J(3990)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2956), FJC.J(4079)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2960), FJC.J(4156)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2964), FJC.J(4253)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2968), FJC.J(4330)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2972), FJC.J(4411)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2976), FJC.J(4486)));
			DNP.J(PrintPlaceholders.placeholders, new PrintPlaceholder((TAC)SJC.J(2980), FJC.J(4571)));
		}
	}

	internal sealed class NumberFormatConverter : MarkupExtension, IValueConverter
	{
		private readonly string format;

		public NumberFormatConverter(string format) {
			this.format = format;
		}

		public override object ProvideValue(IServiceProvider serviceProvider) {
			return this;
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			string text = string.Empty;
			if (value != null) {
				if (value is double) {
					double number = (double)value;
					if (number == (int)number) {
						int wholeNumber = (int)number;
						text = NFC.J(ref wholeNumber);
					}
					else {
						double fraction = (double)value;
						text = KVP.J(FQC.J(ref fraction, this.format), FJC.J(4662), FJC.J(835));
					}
				}
			}
			return text;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			return string.Empty;
		}
	}

	internal sealed class PrintSetupControl : UserControl, IComponentConnector
	{
		internal IHC settingsControl;

		private bool contentLoaded;

		public PrintSetupControl() {
			YNP.J(this);
		}

		internal void Attach(FAC d) {
			VBC.WH(this, d);
			((FAC)HHP.J(this)).ZA(this.settingsControl);
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent() {
			if (this.contentLoaded) {
				return;
			}
			this.contentLoaded = SJC.J(2984) != 0;
			Uri resourceLocator = ANP.J(FJC.J(4665), (UriKind)SJC.J(2988));
			PNP.J(this, resourceLocator);
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		internal Delegate CreateDelegate(Type delegateType, string handler) {
			return RNP.J(delegateType, this, handler);
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target) {
			if (connectionId == SJC.J(2992)) {
				this.settingsControl = (IHC)target;
				return;
			}
			this.contentLoaded = SJC.J(2996) != 0;
		}
	}
}
