namespace Vision {
    /// <summary>
    /// Token001 declares no constructor, so the compiler supplies a public parameterless one. The
    /// class has no access modifier of its own and is therefore internal to its assembly. Because
    /// it is sealed, no class can derive from it, so a test such as obj is Token001 matches this
    /// exact type and nothing else.
    /// </summary>
    sealed class Token001 {
        /// <summary>
        /// Instance is a static readonly field with no initializer, and the class has no static
        /// constructor, so it keeps the default null for the whole run. Only code inside this class
        /// could ever assign it. The class is sealed, so the protected half of protected internal
        /// reaches no subclass, and the field is reachable across the same assembly just as plain
        /// internal would be.
        /// </summary>
        protected internal static readonly Token001 Instance;
    }
    sealed class Token002 {
        /// <summary>
        /// Token002 has the same shape as Token001: its only member is a static field typed as its
        /// own class. Reading Token002.Instance yields null, so a call such as Instance.ToString()
        /// throws NullReferenceException, while Instance?.ToString() returns null instead.
        /// </summary>
        protected internal static readonly Token002 Instance;
    }
    sealed class Token003 {
        protected internal static readonly Token003 Instance;
    }
    sealed class Token004 {
        /// <summary>
        /// Token004's field is plain internal, while its neighbours use protected internal. Since
        /// none of these sealed classes can have subclasses, both modifiers admit the same compiled
        /// callers. Reflection still tells them apart: FieldInfo.IsAssembly is true here and
        /// IsFamilyOrAssembly is true for the others.
        /// </summary>
        internal static readonly Token004 Instance;
    }
    sealed class Token005 {
        protected internal static readonly Token005 Instance;
    }
    sealed class Token006 {
        protected internal static readonly Token006 Instance;
    }
    sealed class Token007 {
        protected internal static readonly Token007 Instance;
    }
    sealed class Token008 {
        internal static readonly Token008 Instance;
    }
    sealed class Token009 {
        /// <summary>
        /// Two objects made with new Token009() are separate references with no instance fields.
        /// The default Equals and == compare them by reference, so they come out unequal even
        /// though no data differs between them.
        /// </summary>
        protected internal static readonly Token009 Instance;
    }
    sealed class Token010 {
        internal static readonly Token010 Instance;
    }
    sealed class Token011 {
        protected internal static readonly Token011 Instance;
    }
    sealed class Token012 {
        internal static readonly Token012 Instance;
    }
    sealed class Token013 {
        protected internal static readonly Token013 Instance;
    }
    sealed class Token014 {
        protected internal static readonly Token014 Instance;
    }
    sealed class Token015 {
        /// <summary>
        /// With no static constructor, the runtime may run Token015's type initialization at any
        /// point before Instance is first read. With no initializer to run, the value seen is null
        /// whenever the read happens.
        /// </summary>
        internal static readonly Token015 Instance;
    }
    sealed class Token016 {
        internal static readonly Token016 Instance;
    }
    sealed class Token017 {
        internal static readonly Token017 Instance;
    }
    sealed class Token018 {
        protected internal static readonly Token018 Instance;
    }
    sealed class Token019 {
        protected internal static readonly Token019 Instance;
    }
    sealed class Token020 {
        /// <summary>
        /// A static field exists once per type, so every thread reads the same Token020.Instance.
        /// The value is fixed after type initialization, so concurrent reads see the same null
        /// without any locking.
        /// </summary>
        protected internal static readonly Token020 Instance;
    }
    sealed class Token021 {
        protected internal static readonly Token021 Instance;
    }
    sealed class Token022 {
        protected internal static readonly Token022 Instance;
    }
    sealed class Token023 {
        protected internal static readonly Token023 Instance;
    }
    sealed class Token024 {
        internal static readonly Token024 Instance;
    }
    sealed class Token025 {
        protected internal static readonly Token025 Instance;
    }
    sealed class Token026 {
        protected internal static readonly Token026 Instance;
    }
    sealed class Token027 {
        internal static readonly Token027 Instance;
    }
    sealed class Token028 {
        internal static readonly Token028 Instance;
    }
    sealed class Token029 {
        protected internal static readonly Token029 Instance;
    }
    sealed class Token030 {
        internal static readonly Token030 Instance;
    }
    sealed class Token031 {
        protected internal static readonly Token031 Instance;
    }
    sealed class Token032 {
        internal static readonly Token032 Instance;
    }
    sealed class Token033 {
        internal static readonly Token033 Instance;
    }
    sealed class Token034 {
        protected internal static readonly Token034 Instance;
    }
    sealed class Token035 {
        /// <summary>
        /// Token035 holds two static fields of its own type, Instance and Alternate, and neither is
        /// assigned. The class overloads no operators, so Instance == Alternate compares references
        /// and is true because both are null. ReferenceEquals(Instance, Alternate) gives the same
        /// result.
        /// </summary>
        internal static readonly Token035 Instance;
        /// <summary>
        /// Alternate is protected internal while Instance above it is internal. In a sealed class
        /// the two modifiers grant the same compiled access, so the mixed pair reads the same from
        /// any caller in the assembly.
        /// </summary>
        protected internal static readonly Token035 Alternate;
    }
    sealed class Token036 {
        /// <summary>
        /// Token036 reverses Token035's modifiers: Instance is protected internal and Alternate is
        /// internal. Effective access is the same, and both values are null.
        /// </summary>
        protected internal static readonly Token036 Instance;
        internal static readonly Token036 Alternate;
    }
    sealed class Token037 {
        internal static readonly Token037 Instance;
    }
    sealed class Token038 {
        protected internal static readonly Token038 Instance;
    }
    sealed class Token039 {
        internal static readonly Token039 Instance;
    }
    sealed class Token040 {
        protected internal static readonly Token040 Instance;
    }
    sealed class Token041 {
        protected internal static readonly Token041 Instance;
    }
    sealed class Token042 {
        protected internal static readonly Token042 Instance;
    }
    sealed class Token043 {
        protected internal static readonly Token043 Instance;
    }
    sealed class Token044 {
        protected internal static readonly Token044 Instance;
    }
    sealed class Token045 {
        internal static readonly Token045 Instance;
    }
    sealed class Token046 {
        protected internal static readonly Token046 Instance;
    }
    sealed class Token047 {
        protected internal static readonly Token047 Instance;
    }
    sealed class Token048 {
        internal static readonly Token048 Instance;
    }
    sealed class Token049 {
        protected internal static readonly Token049 Instance;
    }
    sealed class Token050 {
        protected internal static readonly Token050 Instance;
    }
    sealed class Token051 {
        internal static readonly Token051 Instance;
    }
    sealed class Token052 {
        protected internal static readonly Token052 Instance;
    }
    sealed class Token053 {
        internal static readonly Token053 Instance;
    }
    sealed class Token054 {
        protected internal static readonly Token054 Instance;
    }
    sealed class Token055 {
        protected internal static readonly Token055 Instance;
    }
    sealed class Token056 {
        internal static readonly Token056 Instance;
    }
    sealed class Token057 {
        internal static readonly Token057 Instance;
    }
    sealed class Token058 {
        protected internal static readonly Token058 Instance;
    }
    sealed class Token059 {
        protected internal static readonly Token059 Instance;
    }
    sealed class Token060 {
        internal static readonly Token060 Instance;
    }
    sealed class Token061 {
        internal static readonly Token061 Instance;
    }
    sealed class Token062 {
        internal static readonly Token062 Instance;
    }
    sealed class Token063 {
        internal static readonly Token063 Instance;
    }
    sealed class Token064 {
        /// <summary>
        /// Token064 also keeps two self-typed static fields. A fallback such as Instance ??
        /// Alternate still yields null, because neither side of the ?? is ever assigned.
        /// </summary>
        protected internal static readonly Token064 Instance;
        internal static readonly Token064 Alternate;
    }
    sealed class Token065 {
        internal static readonly Token065 Instance;
    }
    sealed class Token066 {
        protected internal static readonly Token066 Instance;
    }
    sealed class Token067 {
        protected internal static readonly Token067 Instance;
    }
    sealed class Token068 {
        internal static readonly Token068 Instance;
    }
    sealed class Token069 {
        internal static readonly Token069 Instance;
    }
    sealed class Token070 {
        internal static readonly Token070 Instance;
    }
    sealed class Token071 {
        protected internal static readonly Token071 Instance;
    }
    sealed class Token072 {
        internal static readonly Token072 Instance;
    }
    sealed class Token073 {
        internal static readonly Token073 Instance;
    }
    sealed class Token074 {
        protected internal static readonly Token074 Instance;
    }
    sealed class Token075 {
        protected internal static readonly Token075 Instance;
    }
    sealed class Token076 {
        internal static readonly Token076 Instance;
    }
    sealed class Token077 {
        protected internal static readonly Token077 Instance;
    }
    sealed class Token078 {
        protected internal static readonly Token078 Instance;
    }
    sealed class Token079 {
        internal static readonly Token079 Instance;
    }
    sealed class Token080 {
        protected internal static readonly Token080 Instance;
    }
    sealed class Token081 {
        internal static readonly Token081 Instance;
    }
    sealed class Token082 {
        protected internal static readonly Token082 Instance;
    }
    sealed class Token083 {
        /// <summary>
        /// A pattern test on a null reference is false, so Token083.Instance is Token083 evaluates
        /// to false even though the field's declared type is Token083.
        /// </summary>
        internal static readonly Token083 Instance;
    }
    sealed class Token084 {
        internal static readonly Token084 Instance;
    }
    sealed class Token085 {
        protected internal static readonly Token085 Instance;
    }
    sealed class Token086 {
        protected internal static readonly Token086 Instance;
    }
    sealed class Token087 {
        protected internal static readonly Token087 Instance;
    }
    sealed class Token088 {
        protected internal static readonly Token088 Instance;
    }
    sealed class Token089 {
        internal static readonly Token089 Instance;
    }
    sealed class Token090 {
        protected internal static readonly Token090 Instance;
    }
    sealed class Token091 {
        internal static readonly Token091 Instance;
    }
    sealed class Token092 {
        internal static readonly Token092 Instance;
    }
    /// <summary>
    /// ParameterGroup numbers its seven members from 0 to 6 with the default int underlying type.
    /// Since Unknown is 0, default(ParameterGroup), a fresh array element and an unset field of
    /// this type all read as Unknown.
    /// </summary>
    enum ParameterGroup {
        /// <summary>
        /// Any int converts to this enum without error. For example, (ParameterGroup)9 is a legal
        /// value whose ToString() returns "9", and Enum.IsDefined(typeof(ParameterGroup), 9)
        /// returns false for it, so code that takes raw numbers must check the 0..6 range itself.
        /// </summary>
        Unknown = 0,
        Yarn = 1,
        Magazin = 2,
        /// <summary>
        /// Every member has an explicit value, so reordering the lines in the source changes no
        /// stored number. Technic stays 3 wherever it is placed, and values already saved as
        /// integers keep their meaning.
        /// </summary>
        Technic = 3,
        YarnCarrier = 4,
        Plaiting = 5,
        /// <summary>
        /// MultiSystem is the largest value, 6. Enum.Parse matches names case-sensitively by
        /// default, so parsing "multisystem" throws ArgumentException unless the overload with
        /// ignoreCase set to true is used.
        /// </summary>
        MultiSystem = 6
    }
    sealed class Token093 {
        internal static readonly Token093 Instance;
    }
    sealed class Token094 {
        protected internal static readonly Token094 Instance;
    }
    sealed class Token095 {
        internal static readonly Token095 Instance;
    }
    sealed class Token096 {
        /// <summary>
        /// Token096 holds two self-typed fields. The class is sealed and has no instance members,
        /// so a new Token096() carries no state; it differs from another Token096 object only by
        /// reference identity.
        /// </summary>
        internal static readonly Token096 Instance;
        protected internal static readonly Token096 Alternate;
    }
    sealed class Token097 {
        internal static readonly Token097 Instance;
    }
    sealed class Token098 {
        protected internal static readonly Token098 Instance;
    }
    sealed class Token099 {
        internal static readonly Token099 Instance;
    }
    sealed class Token100 {
        protected internal static readonly Token100 Instance;
    }
    sealed class Token101 {
        internal static readonly Token101 Instance;
    }
    sealed class Token102 {
        protected internal static readonly Token102 Instance;
    }
    sealed class Token103 {
        protected internal static readonly Token103 Instance;
    }
    sealed class Token104 {
        internal static readonly Token104 Instance;
    }
    sealed class Token105 {
        internal static readonly Token105 Instance;
    }
    sealed class Token106 {
        protected internal static readonly Token106 Instance;
    }
    sealed class Token107 {
        protected internal static readonly Token107 Instance;
    }
    sealed class Token108 {
        internal static readonly Token108 Instance;
    }
    sealed class Token109 {
        internal static readonly Token109 Instance;
    }
    sealed class Token110 {
        protected internal static readonly Token110 Instance;
    }
    sealed class Token111 {
        protected internal static readonly Token111 Instance;
    }
    sealed class Token112 {
        protected internal static readonly Token112 Instance;
    }
    sealed class Token113 {
        protected internal static readonly Token113 Instance;
    }
    sealed class Token114 {
        protected internal static readonly Token114 Instance;
    }
    sealed class Token115 {
        protected internal static readonly Token115 Instance;
    }
    sealed class Token116 {
        protected internal static readonly Token116 Instance;
    }
    sealed class Token117 {
        internal static readonly Token117 Instance;
    }
    /// <summary>
    /// DLJ is declared public, so other assemblies can see it, unlike the token classes and
    /// ParameterGroup, which are internal by default. Its members start at 100, so default(DLJ) is
    /// 0 and names no member. A fresh DLJ field prints "0" from ToString() and matches none of the
    /// J, WH or HH cases in a switch.
    /// </summary>
    public enum DLJ {
        /// <summary>
        /// J, WH and HH take 100, 101 and 102 in order, so (int)DLJ.HH gives 102 and (DLJ)101 gives
        /// WH.
        /// </summary>
        J = 100,
        WH = 101,
        HH = 102
    }
    sealed class Token118 {
        protected internal static readonly Token118 Instance;
        /// <summary>
        /// Token118's Alternate, like its Instance, can only be assigned inside Token118. Writing
        /// Token118.Alternate = x from any other class is rejected at compile time because the
        /// field is readonly.
        /// </summary>
        internal static readonly Token118 Alternate;
    }
    sealed class Token119 {
        protected internal static readonly Token119 Instance;
    }
    sealed class Token120 {
        protected internal static readonly Token120 Instance;
    }
    sealed class Token121 {
        protected internal static readonly Token121 Instance;
    }
    sealed class Token122 {
        protected internal static readonly Token122 Instance;
    }
    sealed class Token123 {
        internal static readonly Token123 Instance;
    }
    sealed class Token124 {
        protected internal static readonly Token124 Instance;
    }
    sealed class Token125 {
        internal static readonly Token125 Instance;
    }
    sealed class Token126 {
        internal static readonly Token126 Instance;
    }
    sealed class Token127 {
        /// <summary>
        /// The default ToString on an object of this class returns the full type name, so new
        /// Token127().ToString() gives "Vision.Token127".
        /// </summary>
        protected internal static readonly Token127 Instance;
    }
    sealed class Token128 {
        internal static readonly Token128 Instance;
    }
    sealed class Token129 {
        protected internal static readonly Token129 Instance;
    }
    sealed class Token130 {
        protected internal static readonly Token130 Instance;
    }
    sealed class Token131 {
        protected internal static readonly Token131 Instance;
    }
    sealed class Token132 {
        protected internal static readonly Token132 Instance;
    }
    sealed class Token133 {
        internal static readonly Token133 Instance;
    }
    sealed class Token134 {
        internal static readonly Token134 Instance;
    }
    sealed class Token135 {
        internal static readonly Token135 Instance;
    }
    sealed class Token136 {
        internal static readonly Token136 Instance;
    }
    sealed class Token137 {
        protected internal static readonly Token137 Instance;
    }
    sealed class Token138 {
        protected internal static readonly Token138 Instance;
    }
    sealed class Token139 {
        protected internal static readonly Token139 Instance;
    }
    sealed class Token140 {
        internal static readonly Token140 Instance;
    }
    sealed class Token141 {
        protected internal static readonly Token141 Instance;
    }
    sealed class Token142 {
        internal static readonly Token142 Instance;
    }
    sealed class Token143 {
        protected internal static readonly Token143 Instance;
    }
    sealed class Token144 {
        protected internal static readonly Token144 Instance;
    }
    sealed class Token145 {
        internal static readonly Token145 Instance;
    }
    sealed class Token146 {
        internal static readonly Token146 Instance;
    }
    sealed class Token147 {
        protected internal static readonly Token147 Instance;
    }
    sealed class Token148 {
        protected internal static readonly Token148 Instance;
    }
    sealed class Token149 {
        internal static readonly Token149 Instance;
    }
    sealed class Token150 {
        /// <summary>
        /// Token150 has two fields. Reflection with BindingFlags.Static and BindingFlags.NonPublic
        /// finds both Instance and Alternate, and GetValue(null) returns null for each.
        /// </summary>
        protected internal static readonly Token150 Instance;
        internal static readonly Token150 Alternate;
    }
    sealed class Token151 {
        internal static readonly Token151 Instance;
    }
    sealed class Token152 {
        internal static readonly Token152 Instance;
    }
    sealed class Token153 {
        internal static readonly Token153 Instance;
    }
    sealed class Token154 {
        /// <summary>
        /// In Token154, Instance is internal and Alternate is protected internal, the opposite
        /// order to Token150. Callers in the assembly can read both, and both hold null.
        /// </summary>
        internal static readonly Token154 Instance;
        protected internal static readonly Token154 Alternate;
    }
    sealed class Token155 {
        protected internal static readonly Token155 Instance;
    }
    sealed class Token156 {
        protected internal static readonly Token156 Instance;
    }
    /// <summary>
    /// DNJ repeats DLJ's names and numbers but is a separate type, so there is no implicit
    /// conversion between them. Moving a value across takes a cast through the number:
    /// (DNJ)(int)DLJ.WH yields DNJ.WH because both use 101.
    /// </summary>
    public enum DNJ {
        J = 100,
        WH = 101,
        /// <summary>
        /// Equals across the two enums compares types as well as values. DLJ.J.Equals(DNJ.J) is
        /// false even though both hold 100, because the boxed values have different types.
        /// </summary>
        HH = 102
    }
    sealed class Token157 {
        /// <summary>
        /// Token157 keeps two null fields of its own type. Any chain that reads Instance and then
        /// Alternate, such as Instance ?? Alternate ?? other, falls through to the last operand.
        /// </summary>
        internal static readonly Token157 Instance;
        protected internal static readonly Token157 Alternate;
    }
    sealed class Token158 {
        protected internal static readonly Token158 Instance;
    }
    sealed class Token159 {
        protected internal static readonly Token159 Instance;
    }
    sealed class Token160 {
        protected internal static readonly Token160 Instance;
    }
    sealed class Token161 {
        internal static readonly Token161 Instance;
    }
    sealed class Token162 {
        internal static readonly Token162 Instance;
    }
    sealed class Token163 {
        internal static readonly Token163 Instance;
    }
    sealed class Token164 {
        internal static readonly Token164 Instance;
    }
    sealed class Token165 {
        protected internal static readonly Token165 Instance;
    }
    sealed class Token166 {
        protected internal static readonly Token166 Instance;
    }
    sealed class Token167 {
        internal static readonly Token167 Instance;
    }
    sealed class Token168 {
        protected internal static readonly Token168 Instance;
    }
    sealed class Token169 {
        internal static readonly Token169 Instance;
    }
    sealed class Token170 {
        protected internal static readonly Token170 Instance;
    }
    sealed class Token171 {
        internal static readonly Token171 Instance;
    }
    sealed class Token172 {
        protected internal static readonly Token172 Instance;
    }
    sealed class Token173 {
        protected internal static readonly Token173 Instance;
    }
    sealed class Token174 {
        /// <summary>
        /// Token174 pairs an internal Instance with a protected internal Alternate. The two
        /// modifiers are equivalent here because the class is sealed.
        /// </summary>
        internal static readonly Token174 Instance;
        protected internal static readonly Token174 Alternate;
    }
    sealed class Token175 {
        internal static readonly Token175 Instance;
    }
    sealed class Token176 {
        protected internal static readonly Token176 Instance;
    }
    sealed class Token177 {
        internal static readonly Token177 Instance;
    }
    sealed class Token178 {
        protected internal static readonly Token178 Instance;
    }
    sealed class Token179 {
        protected internal static readonly Token179 Instance;
    }
    sealed class Token180 {
        protected internal static readonly Token180 Instance;
    }
    sealed class Token181 {
        protected internal static readonly Token181 Instance;
    }
    sealed class Token182 {
        protected internal static readonly Token182 Instance;
    }
    sealed class Token183 {
        protected internal static readonly Token183 Instance;
    }
    sealed class Token184 {
        protected internal static readonly Token184 Instance;
    }
    sealed class Token185 {
        protected internal static readonly Token185 Instance;
    }
    sealed class Token186 {
        protected internal static readonly Token186 Instance;
    }
    sealed class Token187 {
        protected internal static readonly Token187 Instance;
    }
    sealed class Token188 {
        protected internal static readonly Token188 Instance;
    }
    sealed class Token189 {
        protected internal static readonly Token189 Instance;
    }
    sealed class Token190 {
        internal static readonly Token190 Instance;
    }
    sealed class Token191 {
        protected internal static readonly Token191 Instance;
    }
    sealed class Token192 {
        internal static readonly Token192 Instance;
    }
    sealed class Token193 {
        internal static readonly Token193 Instance;
    }
    sealed class Token194 {
        protected internal static readonly Token194 Instance;
    }
    sealed class Token195 {
        protected internal static readonly Token195 Instance;
    }
    sealed class Token196 {
        internal static readonly Token196 Instance;
    }
    sealed class Token197 {
        protected internal static readonly Token197 Instance;
    }
    sealed class Token198 {
        internal static readonly Token198 Instance;
    }
    sealed class Token199 {
        internal static readonly Token199 Instance;
    }
    sealed class Token200 {
        protected internal static readonly Token200 Instance;
    }
    sealed class Token201 {
        /// <summary>
        /// In Token201 both fields are static, so there is one Instance and one Alternate for the
        /// type, not one per object. A new Token201() neither creates nor changes them.
        /// </summary>
        protected internal static readonly Token201 Instance;
        internal static readonly Token201 Alternate;
    }
    sealed class Token202 {
        internal static readonly Token202 Instance;
    }
    sealed class Token203 {
        internal static readonly Token203 Instance;
    }
    sealed class Token204 {
        protected internal static readonly Token204 Instance;
    }
    sealed class Token205 {
        internal static readonly Token205 Instance;
    }
    sealed class Token206 {
        protected internal static readonly Token206 Instance;
    }
    sealed class Token207 {
        protected internal static readonly Token207 Instance;
    }
    sealed class Token208 {
        internal static readonly Token208 Instance;
    }
    sealed class Token209 {
        protected internal static readonly Token209 Instance;
    }
    sealed class Token210 {
        internal static readonly Token210 Instance;
    }
    sealed class Token211 {
        internal static readonly Token211 Instance;
    }
    sealed class Token212 {
        protected internal static readonly Token212 Instance;
    }
    sealed class Token213 {
        protected internal static readonly Token213 Instance;
    }
    sealed class Token214 {
        internal static readonly Token214 Instance;
    }
    sealed class Token215 {
        protected internal static readonly Token215 Instance;
    }
    sealed class Token216 {
        internal static readonly Token216 Instance;
    }
    sealed class Token217 {
        internal static readonly Token217 Instance;
    }
    sealed class Token218 {
        internal static readonly Token218 Instance;
    }
    sealed class Token219 {
        internal static readonly Token219 Instance;
    }
    sealed class Token220 {
        protected internal static readonly Token220 Instance;
    }
    sealed class Token221 {
        internal static readonly Token221 Instance;
    }
    sealed class Token222 {
        protected internal static readonly Token222 Instance;
    }
    sealed class Token223 {
        protected internal static readonly Token223 Instance;
    }
    sealed class Token224 {
        /// <summary>
        /// Token224 and Token225 below declare the same two fields with their modifiers swapped.
        /// The values and compiled access are identical, and only reflection's IsAssembly and
        /// IsFamilyOrAssembly flags differ between them.
        /// </summary>
        internal static readonly Token224 Instance;
        protected internal static readonly Token224 Alternate;
    }
    sealed class Token225 {
        protected internal static readonly Token225 Instance;
        internal static readonly Token225 Alternate;
    }
    sealed class Token226 {
        internal static readonly Token226 Instance;
    }
    sealed class Token227 {
        protected internal static readonly Token227 Instance;
    }
    sealed class Token228 {
        internal static readonly Token228 Instance;
    }
    sealed class Token229 {
        internal static readonly Token229 Instance;
    }
    sealed class Token230 {
        protected internal static readonly Token230 Instance;
    }
    sealed class Token231 {
        internal static readonly Token231 Instance;
    }
    sealed class Token232 {
        protected internal static readonly Token232 Instance;
    }
    sealed class Token233 {
        protected internal static readonly Token233 Instance;
    }
    sealed class Token234 {
        internal static readonly Token234 Instance;
    }
    sealed class Token235 {
        protected internal static readonly Token235 Instance;
    }
    sealed class Token236 {
        protected internal static readonly Token236 Instance;
    }
    sealed class Token237 {
        protected internal static readonly Token237 Instance;
    }
    sealed class Token238 {
        internal static readonly Token238 Instance;
    }
    sealed class Token239 {
        internal static readonly Token239 Instance;
    }
    sealed class Token240 {
        internal static readonly Token240 Instance;
    }
    sealed class Token241 {
        protected internal static readonly Token241 Instance;
    }
    sealed class Token242 {
        internal static readonly Token242 Instance;
    }
    sealed class Token243 {
        internal static readonly Token243 Instance;
    }
    sealed class Token244 {
        protected internal static readonly Token244 Instance;
    }
    sealed class Token245 {
        protected internal static readonly Token245 Instance;
    }
    sealed class Token246 {
        protected internal static readonly Token246 Instance;
    }
    sealed class Token247 {
        protected internal static readonly Token247 Instance;
    }
    sealed class Token248 {
        internal static readonly Token248 Instance;
    }
    sealed class Token249 {
        /// <summary>
        /// As a field type, Token249 is a reference type, so any variable of this type defaults to
        /// null. That matches the value both Instance and Alternate hold.
        /// </summary>
        internal static readonly Token249 Instance;
        protected internal static readonly Token249 Alternate;
    }
    sealed class Token250 {
        internal static readonly Token250 Instance;
    }
    sealed class Token251 {
        internal static readonly Token251 Instance;
    }
    sealed class Token252 {
        internal static readonly Token252 Instance;
    }
    sealed class Token253 {
        protected internal static readonly Token253 Instance;
    }
    sealed class Token254 {
        protected internal static readonly Token254 Instance;
    }
    sealed class Token255 {
        protected internal static readonly Token255 Instance;
    }
    sealed class Token256 {
        protected internal static readonly Token256 Instance;
    }
    sealed class Token257 {
        protected internal static readonly Token257 Instance;
    }
    sealed class Token258 {
        internal static readonly Token258 Instance;
    }
    sealed class Token259 {
        protected internal static readonly Token259 Instance;
    }
    sealed class Token260 {
        internal static readonly Token260 Instance;
    }
    sealed class Token261 {
        protected internal static readonly Token261 Instance;
    }
    sealed class Token262 {
        protected internal static readonly Token262 Instance;
    }
    sealed class Token263 {
        protected internal static readonly Token263 Instance;
    }
    sealed class Token264 {
        protected internal static readonly Token264 Instance;
    }
    sealed class Token265 {
        internal static readonly Token265 Instance;
    }
    sealed class Token266 {
        protected internal static readonly Token266 Instance;
    }
    sealed class Token267 {
        protected internal static readonly Token267 Instance;
    }
    sealed class Token268 {
        protected internal static readonly Token268 Instance;
    }
    sealed class Token269 {
        protected internal static readonly Token269 Instance;
    }
    sealed class Token270 {
        internal static readonly Token270 Instance;
    }
    sealed class Token271 {
        protected internal static readonly Token271 Instance;
    }
    sealed class Token272 {
        protected internal static readonly Token272 Instance;
    }
    sealed class Token273 {
        protected internal static readonly Token273 Instance;
    }
    sealed class Token274 {
        internal static readonly Token274 Instance;
    }
    sealed class Token275 {
        internal static readonly Token275 Instance;
    }
    sealed class Token276 {
        /// <summary>
        /// Token276's Instance and Alternate refer to nothing, so
        /// object.ReferenceEquals(Token276.Instance, null) is true for each. Comparing either with
        /// null through == gives the same result, since no operator is overloaded.
        /// </summary>
        protected internal static readonly Token276 Instance;
        internal static readonly Token276 Alternate;
    }
    sealed class Token277 {
        protected internal static readonly Token277 Instance;
    }
    sealed class Token278 {
        /// <summary>
        /// Token278 also has two fields. Its type is distinct from Token276's, so a Dictionary
        /// keyed on typeof(...) holds one entry for each of these classes even though their members
        /// look alike.
        /// </summary>
        protected internal static readonly Token278 Instance;
        internal static readonly Token278 Alternate;
    }
    sealed class Token279 {
        internal static readonly Token279 Instance;
    }
    sealed class Token280 {
        protected internal static readonly Token280 Instance;
    }
    sealed class Token281 {
        internal static readonly Token281 Instance;
    }
    sealed class Token282 {
        protected internal static readonly Token282 Instance;
    }
    sealed class Token283 {
        internal static readonly Token283 Instance;
    }
    sealed class Token284 {
        internal static readonly Token284 Instance;
    }
    sealed class Token285 {
        protected internal static readonly Token285 Instance;
    }
    sealed class Token286 {
        internal static readonly Token286 Instance;
    }
    sealed class Token287 {
        internal static readonly Token287 Instance;
    }
    sealed class Token288 {
        protected internal static readonly Token288 Instance;
    }
    sealed class Token289 {
        protected internal static readonly Token289 Instance;
    }
    sealed class Token290 {
        protected internal static readonly Token290 Instance;
    }
    sealed class Token291 {
        internal static readonly Token291 Instance;
    }
    sealed class Token292 {
        protected internal static readonly Token292 Instance;
    }
    sealed class Token293 {
        internal static readonly Token293 Instance;
    }
    sealed class Token294 {
        protected internal static readonly Token294 Instance;
    }
    sealed class Token295 {
        protected internal static readonly Token295 Instance;
    }
    sealed class Token296 {
        protected internal static readonly Token296 Instance;
    }
    sealed class Token297 {
        protected internal static readonly Token297 Instance;
    }
    sealed class Token298 {
        /// <summary>
        /// Token298 lists its internal Instance first and its protected internal Alternate second.
        /// Both remain null after Token298's type initialization completes.
        /// </summary>
        internal static readonly Token298 Instance;
        protected internal static readonly Token298 Alternate;
    }
    sealed class Token299 {
        internal static readonly Token299 Instance;
    }
    sealed class Token300 {
        internal static readonly Token300 Instance;
    }
    sealed class Token301 {
        internal static readonly Token301 Instance;
        protected internal static readonly Token301 Alternate;
    }
    sealed class Token302 {
        protected internal static readonly Token302 Instance;
    }
    sealed class Token303 {
        internal static readonly Token303 Instance;
    }
    sealed class Token304 {
        /// <summary>
        /// Token304's static readonly fields fix only the reference. Because that reference is
        /// null, there is no object behind it whose state could change.
        /// </summary>
        internal static readonly Token304 Instance;
        protected internal static readonly Token304 Alternate;
    }
    sealed class Token305 {
        protected internal static readonly Token305 Instance;
    }
    sealed class Token306 {
        protected internal static readonly Token306 Instance;
    }
    sealed class Token307 {
        internal static readonly Token307 Instance;
    }
    sealed class Token308 {
        protected internal static readonly Token308 Instance;
    }
    sealed class Token309 {
        protected internal static readonly Token309 Instance;
    }
    sealed class Token310 {
        protected internal static readonly Token310 Instance;
    }
    sealed class Token311 {
        protected internal static readonly Token311 Instance;
    }
    sealed class Token312 {
        protected internal static readonly Token312 Instance;
    }
    sealed class Token313 {
        protected internal static readonly Token313 Instance;
    }
    sealed class Token314 {
        internal static readonly Token314 Instance;
    }
    sealed class Token315 {
        protected internal static readonly Token315 Instance;
    }
    sealed class Token316 {
        internal static readonly Token316 Instance;
    }
    sealed class Token317 {
        internal static readonly Token317 Instance;
    }
    sealed class Token318 {
        internal static readonly Token318 Instance;
    }
    sealed class Token319 {
        internal static readonly Token319 Instance;
    }
    sealed class Token320 {
        internal static readonly Token320 Instance;
    }
    sealed class Token321 {
        protected internal static readonly Token321 Instance;
    }
    sealed class Token322 {
        /// <summary>
        /// Token322 keeps two self-typed fields. Passing Token322.Alternate to a parameter of type
        /// Token322 compiles and hands the callee null, so the callee must accept null there.
        /// </summary>
        internal static readonly Token322 Instance;
        protected internal static readonly Token322 Alternate;
    }
    sealed class Token323 {
        protected internal static readonly Token323 Instance;
    }
    sealed class Token324 {
        internal static readonly Token324 Instance;
    }
    sealed class Token325 {
        protected internal static readonly Token325 Instance;
    }
    sealed class Token326 {
        protected internal static readonly Token326 Instance;
    }
    sealed class Token327 {
        protected internal static readonly Token327 Instance;
    }
    sealed class Token328 {
        internal static readonly Token328 Instance;
    }
    sealed class Token329 {
        protected internal static readonly Token329 Instance;
    }
    sealed class Token330 {
        protected internal static readonly Token330 Instance;
    }
    sealed class Token331 {
        internal static readonly Token331 Instance;
    }
    sealed class Token332 {
        internal static readonly Token332 Instance;
    }
    sealed class Token333 {
        protected internal static readonly Token333 Instance;
    }
    sealed class Token334 {
        internal static readonly Token334 Instance;
    }
    sealed class Token335 {
        /// <summary>
        /// In Token335, Instance is protected internal and Alternate is internal. Access from
        /// outside the assembly is blocked for both, because the class itself is internal.
        /// </summary>
        protected internal static readonly Token335 Instance;
        internal static readonly Token335 Alternate;
    }
    sealed class Token336 {
        internal static readonly Token336 Instance;
    }
    sealed class Token337 {
        internal static readonly Token337 Instance;
    }
    sealed class Token338 {
        protected internal static readonly Token338 Instance;
    }
    sealed class Token339 {
        internal static readonly Token339 Instance;
    }
    sealed class Token340 {
        internal static readonly Token340 Instance;
    }
    sealed class Token341 {
        internal static readonly Token341 Instance;
    }
    sealed class Token342 {
        protected internal static readonly Token342 Instance;
    }
    sealed class Token343 {
        internal static readonly Token343 Instance;
    }
    sealed class Token344 {
        protected internal static readonly Token344 Instance;
    }
    sealed class Token345 {
        internal static readonly Token345 Instance;
    }
    sealed class Token346 {
        protected internal static readonly Token346 Instance;
    }
    sealed class Token347 {
        internal static readonly Token347 Instance;
    }
    sealed class Token348 {
        protected internal static readonly Token348 Instance;
    }
    sealed class Token349 {
        internal static readonly Token349 Instance;
    }
    sealed class Token350 {
        protected internal static readonly Token350 Instance;
    }
    sealed class Token351 {
        internal static readonly Token351 Instance;
    }
    sealed class Token352 {
        protected internal static readonly Token352 Instance;
    }
    sealed class Token353 {
        /// <summary>
        /// Token353's pair of fields lets code choose between two static references of one type.
        /// Both are null, so either choice gives the same value.
        /// </summary>
        internal static readonly Token353 Instance;
        protected internal static readonly Token353 Alternate;
    }
    sealed class Token354 {
        protected internal static readonly Token354 Instance;
    }
    sealed class Token355 {
        protected internal static readonly Token355 Instance;
    }
    sealed class Token356 {
        protected internal static readonly Token356 Instance;
    }
    sealed class Token357 {
        protected internal static readonly Token357 Instance;
    }
    sealed class Token358 {
        internal static readonly Token358 Instance;
    }
    sealed class Token359 {
        protected internal static readonly Token359 Instance;
    }
    sealed class Token360 {
        protected internal static readonly Token360 Instance;
    }
    sealed class Token361 {
        protected internal static readonly Token361 Instance;
    }
    sealed class Token362 {
        protected internal static readonly Token362 Instance;
    }
    sealed class Token363 {
        protected internal static readonly Token363 Instance;
    }
    sealed class Token364 {
        internal static readonly Token364 Instance;
    }
    sealed class Token365 {
        protected internal static readonly Token365 Instance;
    }
    sealed class Token366 {
        /// <summary>
        /// A foreach over new[] { Token366.Instance, Token366.Alternate } visits two null elements,
        /// so the loop body must not call members on them without a check.
        /// </summary>
        protected internal static readonly Token366 Instance;
        internal static readonly Token366 Alternate;
    }
    sealed class Token367 {
        internal static readonly Token367 Instance;
    }
    sealed class Token368 {
        protected internal static readonly Token368 Instance;
    }
    sealed class Token369 {
        internal static readonly Token369 Instance;
    }
    sealed class Token370 {
        protected internal static readonly Token370 Instance;
    }
    sealed class Token371 {
        protected internal static readonly Token371 Instance;
    }
    sealed class Token372 {
        protected internal static readonly Token372 Instance;
    }
    sealed class Token373 {
        protected internal static readonly Token373 Instance;
    }
    sealed class Token374 {
        protected internal static readonly Token374 Instance;
    }
    sealed class Token375 {
        internal static readonly Token375 Instance;
    }
    sealed class Token376 {
        /// <summary>
        /// Token376 has two fields and no other members. GetFields with static and non-public flags
        /// returns exactly Instance and Alternate for this type.
        /// </summary>
        internal static readonly Token376 Instance;
        protected internal static readonly Token376 Alternate;
    }
    sealed class Token377 {
        protected internal static readonly Token377 Instance;
    }
    sealed class Token378 {
        protected internal static readonly Token378 Instance;
    }
    sealed class Token379 {
        internal static readonly Token379 Instance;
    }
    sealed class Token380 {
        protected internal static readonly Token380 Instance;
    }
    sealed class Token381 {
        protected internal static readonly Token381 Instance;
    }
    sealed class Token382 {
        /// <summary>
        /// Token382 keeps the internal-then-protected-internal order. Reading either field yields
        /// null.
        /// </summary>
        internal static readonly Token382 Instance;
        protected internal static readonly Token382 Alternate;
    }
    sealed class Token383 {
        internal static readonly Token383 Instance;
    }
    sealed class Token384 {
        protected internal static readonly Token384 Instance;
    }
    sealed class Token385 {
        /// <summary>
        /// Token385's two fields share one type initialization step, so both are at their default
        /// null together from the first access on.
        /// </summary>
        protected internal static readonly Token385 Instance;
        internal static readonly Token385 Alternate;
    }
    sealed class Token386 {
        protected internal static readonly Token386 Instance;
    }
    sealed class Token387 {
        protected internal static readonly Token387 Instance;
    }
    sealed class Token388 {
        internal static readonly Token388 Instance;
    }
    sealed class Token389 {
        protected internal static readonly Token389 Instance;
    }
    sealed class Token390 {
        protected internal static readonly Token390 Instance;
    }
    sealed class Token391 {
        internal static readonly Token391 Instance;
    }
    sealed class Token392 {
        protected internal static readonly Token392 Instance;
    }
    sealed class Token393 {
        protected internal static readonly Token393 Instance;
    }
    sealed class Token394 {
        /// <summary>
        /// Token394's Instance and Alternate hash the same way, since both are null. Using either
        /// as a Dictionary key throws ArgumentNullException, because that collection rejects null
        /// keys.
        /// </summary>
        protected internal static readonly Token394 Instance;
        internal static readonly Token394 Alternate;
    }
    sealed class Token395 {
        protected internal static readonly Token395 Instance;
    }
    sealed class Token396 {
        protected internal static readonly Token396 Instance;
    }
    sealed class Token397 {
        protected internal static readonly Token397 Instance;
    }
    sealed class Token398 {
        protected internal static readonly Token398 Instance;
    }
    sealed class Token399 {
        protected internal static readonly Token399 Instance;
    }
    sealed class Token400 {
        protected internal static readonly Token400 Instance;
    }
    sealed class Token401 {
        protected internal static readonly Token401 Instance;
    }
    sealed class Token402 {
        internal static readonly Token402 Instance;
    }
    sealed class Token403 {
        internal static readonly Token403 Instance;
    }
    sealed class Token404 {
        /// <summary>
        /// Token404 has two self-typed static fields with mixed modifiers. Both are reachable
        /// anywhere in the assembly, and both read as null.
        /// </summary>
        protected internal static readonly Token404 Instance;
        internal static readonly Token404 Alternate;
    }
    sealed class Token405 {
        /// <summary>
        /// Token405 mirrors Token404 with the modifiers swapped, so Instance is internal and
        /// Alternate is protected internal. Nothing else about the two classes differs.
        /// </summary>
        internal static readonly Token405 Instance;
        protected internal static readonly Token405 Alternate;
    }
    sealed class Token406 {
        protected internal static readonly Token406 Instance;
    }
    sealed class Token407 {
        protected internal static readonly Token407 Instance;
    }
    sealed class Token408 {
        /// <summary>
        /// Token408 closes the namespace with the single-field shape used by most classes here: a
        /// sealed, internal class whose protected internal static Instance, typed as the class
        /// itself, stays null because nothing in the class assigns it.
        /// </summary>
        protected internal static readonly Token408 Instance;
    }
}
