/*
 * Declares a long run of sealed internal classes and three enums. Each class holds only static
 * readonly fields typed as the class itself: a Default field, and in some classes a second field
 * named Alternate. The enums are an int code with one member, a set of setting column values
 * numbered from zero, and a byte-sized set of bit flags for cell borders. No class declares a
 * constructor, method, initializer or instance field, so each Default and Alternate field keeps
 * the null that a static reference field starts with. Nothing in the file calls anything else or
 * needs calls in a given order.
 */
using System;

namespace Lanvemex.Vision.Reserved
{
    /// <summary>
    /// ReservedType001 declares no constructor, so C# supplies a public parameterless one. Because
    /// the class itself is internal, it can still be named and created only from inside its own
    /// assembly.
    /// </summary>
    internal sealed class ReservedType001
    {
        /// <summary>
        /// Default is static and readonly, has no initializer, and the class has no static
        /// constructor, so it holds null. Reading it works, but calling a member through it, such
        /// as ReservedType001.Default.ToString(), throws NullReferenceException.
        /// </summary>
        internal static readonly ReservedType001 Default;
    }
    internal sealed class ReservedType002
    {
        /// <summary>
        /// On a member of a sealed class, protected internal reaches exactly as far as internal,
        /// because no type can derive from the class to use the protected half. This Default is
        /// null for the same reason as an internal one.
        /// </summary>
        protected internal static readonly ReservedType002 Default;
    }
    internal sealed class ReservedType003
    {
        internal static readonly ReservedType003 Default;
    }
    internal sealed class ReservedType004
    {
        /// <summary>
        /// A readonly static field can be assigned only by an initializer or a static constructor
        /// of its own class. Any other assignment fails at compile time, so no code outside
        /// ReservedType004 can give this Default a value.
        /// </summary>
        protected internal static readonly ReservedType004 Default;
    }
    internal sealed class ReservedType005
    {
        protected internal static readonly ReservedType005 Default;
    }
    internal sealed class ReservedType006
    {
        internal static readonly ReservedType006 Default;
    }
    internal sealed class ReservedType007
    {
        internal static readonly ReservedType007 Default;
    }
    internal sealed class ReservedType008
    {
        protected internal static readonly ReservedType008 Default;
    }
    internal sealed class ReservedType009
    {
        protected internal static readonly ReservedType009 Default;
    }
    internal sealed class ReservedType010
    {
        /// <summary>
        /// There is one ReservedType010.Default for the whole application domain, not one per
        /// instance, because the field is static. Every thread that reads it sees the same null.
        /// </summary>
        internal static readonly ReservedType010 Default;
    }
    internal sealed class ReservedType011
    {
        internal static readonly ReservedType011 Default;
    }
    internal sealed class ReservedType012
    {
        protected internal static readonly ReservedType012 Default;
    }
    internal sealed class ReservedType013
    {
        protected internal static readonly ReservedType013 Default;
    }
    internal sealed class ReservedType014
    {
        internal static readonly ReservedType014 Default;
    }
    internal sealed class ReservedType015
    {
        protected internal static readonly ReservedType015 Default;
    }
    internal sealed class ReservedType016
    {
        internal static readonly ReservedType016 Default;
    }
    internal sealed class ReservedType017
    {
        protected internal static readonly ReservedType017 Default;
    }
    internal sealed class ReservedType018
    {
        protected internal static readonly ReservedType018 Default;
    }
    internal sealed class ReservedType019
    {
        protected internal static readonly ReservedType019 Default;
    }
    internal sealed class ReservedType020
    {
        internal static readonly ReservedType020 Default;
    }
    internal sealed class ReservedType021
    {
        internal static readonly ReservedType021 Default;
    }
    internal sealed class ReservedType022
    {
        protected internal static readonly ReservedType022 Default;
    }
    internal sealed class ReservedType023
    {
        internal static readonly ReservedType023 Default;
        /// <summary>
        /// Alternate is typed as its own class, like Default, and is also never given a value. Both
        /// fields are null, so Default == Alternate is true and ReferenceEquals cannot tell them
        /// apart. Here Default is internal and Alternate is protected internal; in a sealed class
        /// the two modifiers give the same reach.
        /// </summary>
        protected internal static readonly ReservedType023 Alternate;
    }
    internal sealed class ReservedType024
    {
        internal static readonly ReservedType024 Default;
    }
    internal sealed class ReservedType025
    {
        protected internal static readonly ReservedType025 Default;
    }
    internal sealed class ReservedType026
    {
        internal static readonly ReservedType026 Default;
    }
    internal sealed class ReservedType027
    {
        internal static readonly ReservedType027 Default;
    }
    internal sealed class ReservedType028
    {
        protected internal static readonly ReservedType028 Default;
    }
    internal sealed class ReservedType029
    {
        internal static readonly ReservedType029 Default;
    }
    internal sealed class ReservedType030
    {
        protected internal static readonly ReservedType030 Default;
        /// <summary>
        /// This class mirrors ReservedType023: Default carries protected internal and Alternate
        /// plain internal. Because the class is sealed, both fields are visible to exactly the same
        /// code.
        /// </summary>
        internal static readonly ReservedType030 Alternate;
    }
    internal sealed class ReservedType031
    {
        internal static readonly ReservedType031 Default;
    }
    internal sealed class ReservedType032
    {
        internal static readonly ReservedType032 Default;
    }
    internal sealed class ReservedType033
    {
        internal static readonly ReservedType033 Default;
    }
    internal sealed class ReservedType034
    {
        protected internal static readonly ReservedType034 Default;
    }
    internal sealed class ReservedType035
    {
        internal static readonly ReservedType035 Default;
    }
    internal sealed class ReservedType036
    {
        internal static readonly ReservedType036 Default;
    }
    internal sealed class ReservedType037
    {
        protected internal static readonly ReservedType037 Default;
    }
    internal sealed class ReservedType038
    {
        protected internal static readonly ReservedType038 Default;
    }
    internal sealed class ReservedType039
    {
        protected internal static readonly ReservedType039 Default;
    }
    internal sealed class ReservedType040
    {
        protected internal static readonly ReservedType040 Default;
    }
    internal sealed class ReservedType041
    {
        protected internal static readonly ReservedType041 Default;
    }
    internal sealed class ReservedType042
    {
        internal static readonly ReservedType042 Default;
    }
    internal sealed class ReservedType043
    {
        protected internal static readonly ReservedType043 Default;
    }
    internal sealed class ReservedType044
    {
        protected internal static readonly ReservedType044 Default;
    }
    internal sealed class ReservedType045
    {
        internal static readonly ReservedType045 Default;
    }
    internal sealed class ReservedType046
    {
        internal static readonly ReservedType046 Default;
    }
    internal sealed class ReservedType047
    {
        internal static readonly ReservedType047 Default;
    }
    internal sealed class ReservedType048
    {
        protected internal static readonly ReservedType048 Default;
    }
    internal sealed class ReservedType049
    {
        protected internal static readonly ReservedType049 Default;
        /// <summary>
        /// C# runs static field initializers in the order the fields are written, Default first and
        /// then Alternate. With no initializers here, that order changes nothing and both fields
        /// stay null.
        /// </summary>
        internal static readonly ReservedType049 Alternate;
    }
    internal sealed class ReservedType050
    {
        protected internal static readonly ReservedType050 Default;
    }
    internal sealed class ReservedType051
    {
        internal static readonly ReservedType051 Default;
    }
    internal sealed class ReservedType052
    {
        internal static readonly ReservedType052 Default;
    }
    internal sealed class ReservedType053
    {
        protected internal static readonly ReservedType053 Default;
    }
    internal sealed class ReservedType054
    {
        protected internal static readonly ReservedType054 Default;
    }
    internal sealed class ReservedType055
    {
        internal static readonly ReservedType055 Default;
    }
    internal sealed class ReservedType056
    {
        internal static readonly ReservedType056 Default;
    }
    internal sealed class ReservedType057
    {
        internal static readonly ReservedType057 Default;
        /// <summary>
        /// A field's reach can never exceed its class's reach. So even if either modifier here were
        /// widened to public, Default and Alternate would stay reachable only where ReservedType057
        /// is, inside this assembly.
        /// </summary>
        protected internal static readonly ReservedType057 Alternate;
    }
    internal sealed class ReservedType058
    {
        protected internal static readonly ReservedType058 Default;
    }
    internal sealed class ReservedType059
    {
        protected internal static readonly ReservedType059 Default;
    }
    internal sealed class ReservedType060
    {
        protected internal static readonly ReservedType060 Default;
    }
    internal sealed class ReservedType061
    {
        protected internal static readonly ReservedType061 Default;
    }
    internal sealed class ReservedType062
    {
        internal static readonly ReservedType062 Default;
    }
    internal sealed class ReservedType063
    {
        internal static readonly ReservedType063 Default;
    }
    internal sealed class ReservedType064
    {
        protected internal static readonly ReservedType064 Default;
    }
    internal sealed class ReservedType065
    {
        internal static readonly ReservedType065 Default;
    }
    internal sealed class ReservedType066
    {
        protected internal static readonly ReservedType066 Default;
    }
    internal sealed class ReservedType067
    {
        protected internal static readonly ReservedType067 Default;
    }
    internal sealed class ReservedType068
    {
        protected internal static readonly ReservedType068 Default;
    }
    internal sealed class ReservedType069
    {
        protected internal static readonly ReservedType069 Default;
    }
    internal sealed class ReservedType070
    {
        internal static readonly ReservedType070 Default;
    }
    internal sealed class ReservedType071
    {
        internal static readonly ReservedType071 Default;
    }
    internal sealed class ReservedType072
    {
        protected internal static readonly ReservedType072 Default;
    }
    internal sealed class ReservedType073
    {
        internal static readonly ReservedType073 Default;
    }
    internal sealed class ReservedType074
    {
        internal static readonly ReservedType074 Default;
    }
    internal sealed class ReservedType075
    {
        protected internal static readonly ReservedType075 Default;
    }
    internal sealed class ReservedType076
    {
        protected internal static readonly ReservedType076 Default;
    }
    internal sealed class ReservedType077
    {
        protected internal static readonly ReservedType077 Default;
    }
    internal sealed class ReservedType078
    {
        protected internal static readonly ReservedType078 Default;
    }
    internal sealed class ReservedType079
    {
        internal static readonly ReservedType079 Default;
    }
    internal sealed class ReservedType080
    {
        protected internal static readonly ReservedType080 Default;
    }
    internal sealed class ReservedType081
    {
        protected internal static readonly ReservedType081 Default;
    }
    internal sealed class ReservedType082
    {
        internal static readonly ReservedType082 Default;
    }
    internal sealed class ReservedType083
    {
        internal static readonly ReservedType083 Default;
    }
    internal sealed class ReservedType084
    {
        protected internal static readonly ReservedType084 Default;
        /// <summary>
        /// Neither Default nor Alternate can be set from outside ReservedType084. C# allows a
        /// readonly static field to be written only inside its own class, in an initializer or the
        /// static constructor, and this class has neither.
        /// </summary>
        internal static readonly ReservedType084 Alternate;
    }
    internal sealed class ReservedType085
    {
        protected internal static readonly ReservedType085 Default;
    }
    internal sealed class ReservedType086
    {
        protected internal static readonly ReservedType086 Default;
    }
    internal sealed class ReservedType087
    {
        internal static readonly ReservedType087 Default;
    }
    internal sealed class ReservedType088
    {
        protected internal static readonly ReservedType088 Default;
    }
    internal sealed class ReservedType089
    {
        protected internal static readonly ReservedType089 Default;
    }
    internal sealed class ReservedType090
    {
        protected internal static readonly ReservedType090 Default;
    }
    internal sealed class ReservedType091
    {
        protected internal static readonly ReservedType091 Default;
    }
    internal sealed class ReservedType092
    {
        protected internal static readonly ReservedType092 Default;
    }
    internal sealed class ReservedType093
    {
        internal static readonly ReservedType093 Default;
    }
    internal sealed class ReservedType094
    {
        internal static readonly ReservedType094 Default;
        /// <summary>
        /// ReservedType094 has no instance fields, so any instance created with new carries no
        /// state. Two such instances are equal only when they are the same reference, which is the
        /// behaviour a class gets when it does not override Equals.
        /// </summary>
        protected internal static readonly ReservedType094 Alternate;
    }
    internal sealed class ReservedType095
    {
        protected internal static readonly ReservedType095 Default;
    }
    internal sealed class ReservedType096
    {
        internal static readonly ReservedType096 Default;
    }
    internal sealed class ReservedType097
    {
        internal static readonly ReservedType097 Default;
    }
    internal sealed class ReservedType098
    {
        protected internal static readonly ReservedType098 Default;
    }
    internal sealed class ReservedType099
    {
        internal static readonly ReservedType099 Default;
    }
    internal sealed class ReservedType100
    {
        protected internal static readonly ReservedType100 Default;
    }
    internal sealed class ReservedType101
    {
        internal static readonly ReservedType101 Default;
    }
    internal sealed class ReservedType102
    {
        protected internal static readonly ReservedType102 Default;
    }
    internal sealed class ReservedType103
    {
        protected internal static readonly ReservedType103 Default;
    }
    internal sealed class ReservedType104
    {
        protected internal static readonly ReservedType104 Default;
        /// <summary>
        /// On a non-null ReservedType104 instance, the inherited ToString returns the full type
        /// name "Lanvemex.Vision.Reserved.ReservedType104". Through Default or Alternate, which are
        /// null, the same call throws NullReferenceException instead.
        /// </summary>
        internal static readonly ReservedType104 Alternate;
    }
    internal sealed class ReservedType105
    {
        internal static readonly ReservedType105 Default;
    }
    internal sealed class ReservedType106
    {
        protected internal static readonly ReservedType106 Default;
    }
    internal sealed class ReservedType107
    {
        protected internal static readonly ReservedType107 Default;
    }
    internal sealed class ReservedType108
    {
        protected internal static readonly ReservedType108 Default;
    }
    internal sealed class ReservedType109
    {
        internal static readonly ReservedType109 Default;
    }
    internal sealed class ReservedType110
    {
        internal static readonly ReservedType110 Default;
    }
    internal sealed class ReservedType111
    {
        internal static readonly ReservedType111 Default;
    }
    internal sealed class ReservedType112
    {
        internal static readonly ReservedType112 Default;
    }
    internal sealed class ReservedType113
    {
        protected internal static readonly ReservedType113 Default;
    }
    internal sealed class ReservedType114
    {
        internal static readonly ReservedType114 Default;
    }
    internal sealed class ReservedType115
    {
        protected internal static readonly ReservedType115 Default;
    }
    internal sealed class ReservedType116
    {
        protected internal static readonly ReservedType116 Default;
    }
    internal sealed class ReservedType117
    {
        protected internal static readonly ReservedType117 Default;
    }
    internal sealed class ReservedType118
    {
        protected internal static readonly ReservedType118 Default;
    }
    internal sealed class ReservedType119
    {
        internal static readonly ReservedType119 Default;
    }
    internal sealed class ReservedType120
    {
        protected internal static readonly ReservedType120 Default;
    }
    internal sealed class ReservedType121
    {
        protected internal static readonly ReservedType121 Default;
    }
    internal sealed class ReservedType122
    {
        protected internal static readonly ReservedType122 Default;
    }
    internal sealed class ReservedType123
    {
        internal static readonly ReservedType123 Default;
    }
    internal sealed class ReservedType124
    {
        internal static readonly ReservedType124 Default;
    }
    internal sealed class ReservedType125
    {
        protected internal static readonly ReservedType125 Default;
    }
    internal sealed class ReservedType126
    {
        protected internal static readonly ReservedType126 Default;
    }
    internal sealed class ReservedType127
    {
        protected internal static readonly ReservedType127 Default;
    }
    internal sealed class ReservedType128
    {
        protected internal static readonly ReservedType128 Default;
    }
    internal sealed class ReservedType129
    {
        internal static readonly ReservedType129 Default;
    }
    internal sealed class ReservedType130
    {
        protected internal static readonly ReservedType130 Default;
    }
    internal sealed class ReservedType131
    {
        protected internal static readonly ReservedType131 Default;
    }
    internal sealed class ReservedType132
    {
        protected internal static readonly ReservedType132 Default;
    }
    internal sealed class ReservedType133
    {
        protected internal static readonly ReservedType133 Default;
    }
    internal sealed class ReservedType134
    {
        internal static readonly ReservedType134 Default;
    }
    internal sealed class ReservedType135
    {
        protected internal static readonly ReservedType135 Default;
    }
    internal sealed class ReservedType136
    {
        protected internal static readonly ReservedType136 Default;
    }
    internal sealed class ReservedType137
    {
        protected internal static readonly ReservedType137 Default;
        /// <summary>
        /// Default is protected internal and Alternate is internal. Since ReservedType137 is
        /// sealed, swapping the two modifiers would not change which code can read either field.
        /// </summary>
        internal static readonly ReservedType137 Alternate;
    }
    internal sealed class ReservedType138
    {
        protected internal static readonly ReservedType138 Default;
    }
    internal sealed class ReservedType139
    {
        internal static readonly ReservedType139 Default;
    }
    internal sealed class ReservedType140
    {
        protected internal static readonly ReservedType140 Default;
    }
    internal sealed class ReservedType141
    {
        internal static readonly ReservedType141 Default;
    }
    internal sealed class ReservedType142
    {
        internal static readonly ReservedType142 Default;
        /// <summary>
        /// This class has no static constructor, so the runtime may set up its static fields at any
        /// point before they are first read. Either way, Default and Alternate read as null.
        /// </summary>
        protected internal static readonly ReservedType142 Alternate;
    }
    internal sealed class ReservedType143
    {
        internal static readonly ReservedType143 Default;
    }
    internal sealed class ReservedType144
    {
        protected internal static readonly ReservedType144 Default;
    }
    internal sealed class ReservedType145
    {
        internal static readonly ReservedType145 Default;
    }
    internal sealed class ReservedType146
    {
        protected internal static readonly ReservedType146 Default;
        /// <summary>
        /// As in the other classes with two fields, Default and Alternate here are both null. Code
        /// that stores one of them cannot later tell which of the two it stored.
        /// </summary>
        internal static readonly ReservedType146 Alternate;
    }
    internal sealed class ReservedType147
    {
        protected internal static readonly ReservedType147 Default;
    }
    internal sealed class ReservedType148
    {
        protected internal static readonly ReservedType148 Default;
    }
    internal sealed class ReservedType149
    {
        protected internal static readonly ReservedType149 Default;
    }
    internal sealed class ReservedType150
    {
        protected internal static readonly ReservedType150 Default;
    }
    internal sealed class ReservedType151
    {
        internal static readonly ReservedType151 Default;
    }
    internal sealed class ReservedType152
    {
        protected internal static readonly ReservedType152 Default;
    }
    internal sealed class ReservedType153
    {
        internal static readonly ReservedType153 Default;
    }
    internal sealed class ReservedType154
    {
        protected internal static readonly ReservedType154 Default;
    }
    internal sealed class ReservedType155
    {
        protected internal static readonly ReservedType155 Default;
    }
    internal sealed class ReservedType156
    {
        internal static readonly ReservedType156 Default;
    }
    internal sealed class ReservedType157
    {
        protected internal static readonly ReservedType157 Default;
    }
    internal sealed class ReservedType158
    {
        internal static readonly ReservedType158 Default;
    }
    internal sealed class ReservedType159
    {
        protected internal static readonly ReservedType159 Default;
    }
    internal sealed class ReservedType160
    {
        internal static readonly ReservedType160 Default;
    }
    internal sealed class ReservedType161
    {
        internal static readonly ReservedType161 Default;
    }
    internal sealed class ReservedType162
    {
        internal static readonly ReservedType162 Default;
    }
    internal sealed class ReservedType163
    {
        internal static readonly ReservedType163 Default;
    }
    internal sealed class ReservedType164
    {
        protected internal static readonly ReservedType164 Default;
        /// <summary>
        /// Pattern matching such as ReservedType164.Alternate is ReservedType164 x evaluates to
        /// false, because a null reference never matches a type pattern. The same holds for
        /// Default.
        /// </summary>
        internal static readonly ReservedType164 Alternate;
    }
    internal sealed class ReservedType165
    {
        protected internal static readonly ReservedType165 Default;
    }
    internal sealed class ReservedType166
    {
        internal static readonly ReservedType166 Default;
    }
    internal sealed class ReservedType167
    {
        internal static readonly ReservedType167 Default;
    }
    internal sealed class ReservedType168
    {
        protected internal static readonly ReservedType168 Default;
    }
    internal sealed class ReservedType169
    {
        protected internal static readonly ReservedType169 Default;
    }
    internal sealed class ReservedType170
    {
        internal static readonly ReservedType170 Default;
    }
    internal sealed class ReservedType171
    {
        protected internal static readonly ReservedType171 Default;
    }
    internal sealed class ReservedType172
    {
        internal static readonly ReservedType172 Default;
    }
    internal sealed class ReservedType173
    {
        protected internal static readonly ReservedType173 Default;
    }
    internal sealed class ReservedType174
    {
        protected internal static readonly ReservedType174 Default;
    }
    internal sealed class ReservedType175
    {
        protected internal static readonly ReservedType175 Default;
    }
    internal sealed class ReservedType176
    {
        protected internal static readonly ReservedType176 Default;
    }
    internal sealed class ReservedType177
    {
        internal static readonly ReservedType177 Default;
    }
    internal sealed class ReservedType178
    {
        protected internal static readonly ReservedType178 Default;
    }
    internal sealed class ReservedType179
    {
        protected internal static readonly ReservedType179 Default;
    }
    internal sealed class ReservedType180
    {
        protected internal static readonly ReservedType180 Default;
    }
    internal sealed class ReservedType181
    {
        internal static readonly ReservedType181 Default;
        /// <summary>
        /// Default is internal and Alternate is protected internal. A null-conditional call like
        /// Alternate?.ToString() returns null rather than throwing, since the field is null.
        /// </summary>
        protected internal static readonly ReservedType181 Alternate;
    }
    internal sealed class ReservedType182
    {
        internal static readonly ReservedType182 Default;
    }
    internal sealed class ReservedType183
    {
        protected internal static readonly ReservedType183 Default;
    }
    internal sealed class ReservedType184
    {
        protected internal static readonly ReservedType184 Default;
    }
    internal sealed class ReservedType185
    {
        internal static readonly ReservedType185 Default;
    }
    internal sealed class ReservedType186
    {
        protected internal static readonly ReservedType186 Default;
    }
    internal sealed class ReservedType187
    {
        internal static readonly ReservedType187 Default;
    }
    internal sealed class ReservedType188
    {
        internal static readonly ReservedType188 Default;
    }
    internal sealed class ReservedType189
    {
        protected internal static readonly ReservedType189 Default;
    }
    internal sealed class ReservedType190
    {
        protected internal static readonly ReservedType190 Default;
    }
    internal sealed class ReservedType191
    {
        protected internal static readonly ReservedType191 Default;
    }
    internal sealed class ReservedType192
    {
        internal static readonly ReservedType192 Default;
    }
    internal sealed class ReservedType193
    {
        protected internal static readonly ReservedType193 Default;
    }
    internal sealed class ReservedType194
    {
        internal static readonly ReservedType194 Default;
    }
    internal sealed class ReservedType195
    {
        protected internal static readonly ReservedType195 Default;
    }
    internal sealed class ReservedType196
    {
        internal static readonly ReservedType196 Default;
    }
    internal sealed class ReservedType197
    {
        protected internal static readonly ReservedType197 Default;
    }
    internal sealed class ReservedType198
    {
        internal static readonly ReservedType198 Default;
        /// <summary>
        /// Both fields are static members of a sealed class with no instance members. Reading them
        /// needs no ReservedType198 instance, and there is no instance state they could reflect.
        /// </summary>
        protected internal static readonly ReservedType198 Alternate;
    }
    internal sealed class ReservedType199
    {
        internal static readonly ReservedType199 Default;
    }
    internal sealed class ReservedType200
    {
        internal static readonly ReservedType200 Default;
    }
    internal sealed class ReservedType201
    {
        protected internal static readonly ReservedType201 Default;
    }
    internal sealed class ReservedType202
    {
        protected internal static readonly ReservedType202 Default;
    }
    internal sealed class ReservedType203
    {
        internal static readonly ReservedType203 Default;
    }
    internal sealed class ReservedType204
    {
        protected internal static readonly ReservedType204 Default;
    }
    internal sealed class ReservedType205
    {
        protected internal static readonly ReservedType205 Default;
    }
    internal sealed class ReservedType206
    {
        internal static readonly ReservedType206 Default;
    }
    internal sealed class ReservedType207
    {
        internal static readonly ReservedType207 Default;
    }
    internal sealed class ReservedType208
    {
        protected internal static readonly ReservedType208 Default;
    }

    /// <summary>
    /// ReservedCode is public, while every class in this file is internal, so other assemblies can
    /// see this enum but none of the classes. Its underlying type is int. default(ReservedCode),
    /// and any field of this type never assigned, is 0, which names no member:
    /// Enum.IsDefined(typeof(ReservedCode), 0) is false, while (ReservedCode)100 equals Default.
    /// </summary>
    public enum ReservedCode : int
    {
        /// <summary>
        /// Default is fixed at 100, so (int)ReservedCode.Default == 100 and ToString() returns
        /// "Default". Any other int cast to ReservedCode is still accepted and prints as its
        /// digits; for example, (ReservedCode)7 prints "7".
        /// </summary>
        Default = 100,
    }

    internal sealed class ReservedType209
    {
        /// <summary>
        /// This Default field shares its name with ReservedCode.Default but has an unrelated type.
        /// One is an enum value equal to 100; this one is a null ReservedType209 reference.
        /// </summary>
        internal static readonly ReservedType209 Default;
    }
    internal sealed class ReservedType210
    {
        protected internal static readonly ReservedType210 Default;
    }
    internal sealed class ReservedType211
    {
        protected internal static readonly ReservedType211 Default;
        /// <summary>
        /// Default is protected internal and Alternate is internal. Both follow the same rule as
        /// the rest of the file: set nowhere, so both are null.
        /// </summary>
        internal static readonly ReservedType211 Alternate;
    }
    internal sealed class ReservedType212
    {
        internal static readonly ReservedType212 Default;
    }
    internal sealed class ReservedType213
    {
        internal static readonly ReservedType213 Default;
    }
    internal sealed class ReservedType214
    {
        protected internal static readonly ReservedType214 Default;
    }
    internal sealed class ReservedType215
    {
        protected internal static readonly ReservedType215 Default;
    }
    internal sealed class ReservedType216
    {
        protected internal static readonly ReservedType216 Default;
    }
    internal sealed class ReservedType217
    {
        internal static readonly ReservedType217 Default;
        /// <summary>
        /// Casting either field to object and comparing it with null is true for both Default and
        /// Alternate. Neither field has an initializer, and ReservedType217 has no static
        /// constructor.
        /// </summary>
        protected internal static readonly ReservedType217 Alternate;
    }
    internal sealed class ReservedType218
    {
        internal static readonly ReservedType218 Default;
    }
    internal sealed class ReservedType219
    {
        internal static readonly ReservedType219 Default;
    }
    internal sealed class ReservedType220
    {
        internal static readonly ReservedType220 Default;
    }
    internal sealed class ReservedType221
    {
        internal static readonly ReservedType221 Default;
    }
    internal sealed class ReservedType222
    {
        protected internal static readonly ReservedType222 Default;
    }
    internal sealed class ReservedType223
    {
        internal static readonly ReservedType223 Default;
    }
    internal sealed class ReservedType224
    {
        protected internal static readonly ReservedType224 Default;
    }
    internal sealed class ReservedType225
    {
        protected internal static readonly ReservedType225 Default;
    }
    internal sealed class ReservedType226
    {
        internal static readonly ReservedType226 Default;
    }
    internal sealed class ReservedType227
    {
        internal static readonly ReservedType227 Default;
    }
    internal sealed class ReservedType228
    {
        protected internal static readonly ReservedType228 Default;
    }
    internal sealed class ReservedType229
    {
        protected internal static readonly ReservedType229 Default;
    }
    internal sealed class ReservedType230
    {
        protected internal static readonly ReservedType230 Default;
    }
    internal sealed class ReservedType231
    {
        protected internal static readonly ReservedType231 Default;
        /// <summary>
        /// A static readonly reference field stops only reassignment. If it ever held an instance,
        /// that instance could not change anyway, because ReservedType231 has no fields to change.
        /// </summary>
        internal static readonly ReservedType231 Alternate;
    }
    internal sealed class ReservedType232
    {
        internal static readonly ReservedType232 Default;
    }
    internal sealed class ReservedType233
    {
        internal static readonly ReservedType233 Default;
    }
    internal sealed class ReservedType234
    {
        internal static readonly ReservedType234 Default;
    }
    internal sealed class ReservedType235
    {
        internal static readonly ReservedType235 Default;
    }
    internal sealed class ReservedType236
    {
        protected internal static readonly ReservedType236 Default;
    }
    internal sealed class ReservedType237
    {
        protected internal static readonly ReservedType237 Default;
    }
    internal sealed class ReservedType238
    {
        protected internal static readonly ReservedType238 Default;
    }
    internal sealed class ReservedType239
    {
        protected internal static readonly ReservedType239 Default;
    }
    internal sealed class ReservedType240
    {
        protected internal static readonly ReservedType240 Default;
    }
    internal sealed class ReservedType241
    {
        internal static readonly ReservedType241 Default;
        /// <summary>
        /// Default and Alternate are both null. A switch on either one reaches only a case null arm
        /// or the default arm, never a type pattern arm.
        /// </summary>
        protected internal static readonly ReservedType241 Alternate;
    }
    internal sealed class ReservedType242
    {
        internal static readonly ReservedType242 Default;
    }
    internal sealed class ReservedType243
    {
        internal static readonly ReservedType243 Default;
    }
    internal sealed class ReservedType244
    {
        protected internal static readonly ReservedType244 Default;
    }
    internal sealed class ReservedType245
    {
        protected internal static readonly ReservedType245 Default;
    }
    internal sealed class ReservedType246
    {
        protected internal static readonly ReservedType246 Default;
    }
    internal sealed class ReservedType247
    {
        internal static readonly ReservedType247 Default;
    }
    internal sealed class ReservedType248
    {
        internal static readonly ReservedType248 Default;
    }
    internal sealed class ReservedType249
    {
        protected internal static readonly ReservedType249 Default;
    }
    internal sealed class ReservedType250
    {
        internal static readonly ReservedType250 Default;
    }
    internal sealed class ReservedType251
    {
        internal static readonly ReservedType251 Default;
    }
    internal sealed class ReservedType252
    {
        protected internal static readonly ReservedType252 Default;
    }
    internal sealed class ReservedType253
    {
        internal static readonly ReservedType253 Default;
    }
    internal sealed class ReservedType254
    {
        protected internal static readonly ReservedType254 Default;
    }
    internal sealed class ReservedType255
    {
        internal static readonly ReservedType255 Default;
    }
    internal sealed class ReservedType256
    {
        internal static readonly ReservedType256 Default;
    }
    internal sealed class ReservedType257
    {
        internal static readonly ReservedType257 Default;
    }
    internal sealed class ReservedType258
    {
        protected internal static readonly ReservedType258 Default;
    }
    internal sealed class ReservedType259
    {
        internal static readonly ReservedType259 Default;
    }
    internal sealed class ReservedType260
    {
        internal static readonly ReservedType260 Default;
    }
    internal sealed class ReservedType261
    {
        internal static readonly ReservedType261 Default;
    }
    internal sealed class ReservedType262
    {
        internal static readonly ReservedType262 Default;
    }
    internal sealed class ReservedType263
    {
        internal static readonly ReservedType263 Default;
    }

    /// <summary>
    /// SettingColumn uses the int values 0, 1 and 2 with no gaps. For i from 0 to 2,
    /// (SettingColumn)i gives Key, IsUsed and IsUsedForSave in that order. An int outside that
    /// range still casts without error, and Enum.IsDefined reports whether the result names a
    /// member.
    /// </summary>
    internal enum SettingColumn : int
    {
        /// <summary>
        /// Key is 0, so it is also default(SettingColumn). Any SettingColumn field or array element
        /// that is never set reads as Key.
        /// </summary>
        Key = 0,
        /// <summary>
        /// IsUsed is 1, one step after Key. Incrementing a SettingColumn holding Key with ++ yields
        /// IsUsed.
        /// </summary>
        IsUsed = 1,
        /// <summary>
        /// IsUsedForSave is 2, the last member. The enum has no [Flags], so IsUsed | IsUsedForSave
        /// yields 3, which names no member and prints as "3".
        /// </summary>
        IsUsedForSave = 2,
    }
    internal sealed class ReservedType264
    {
        protected internal static readonly ReservedType264 Default;
    }
    internal sealed class ReservedType265
    {
        protected internal static readonly ReservedType265 Default;
    }
    internal sealed class ReservedType266
    {
        protected internal static readonly ReservedType266 Default;
        /// <summary>
        /// Default is protected internal and Alternate is internal. Both stay null, because nothing
        /// in ReservedType266 assigns them.
        /// </summary>
        internal static readonly ReservedType266 Alternate;
    }
    internal sealed class ReservedType267
    {
        internal static readonly ReservedType267 Default;
    }
    internal sealed class ReservedType268
    {
        internal static readonly ReservedType268 Default;
    }
    internal sealed class ReservedType269
    {
        internal static readonly ReservedType269 Default;
    }
    internal sealed class ReservedType270
    {
        protected internal static readonly ReservedType270 Default;
    }
    internal sealed class ReservedType271
    {
        internal static readonly ReservedType271 Default;
    }
    internal sealed class ReservedType272
    {
        protected internal static readonly ReservedType272 Default;
    }
    internal sealed class ReservedType273
    {
        protected internal static readonly ReservedType273 Default;
    }
    internal sealed class ReservedType274
    {
        internal static readonly ReservedType274 Default;
    }
    internal sealed class ReservedType275
    {
        internal static readonly ReservedType275 Default;
    }
    internal sealed class ReservedType276
    {
        protected internal static readonly ReservedType276 Default;
    }
    internal sealed class ReservedType277
    {
        protected internal static readonly ReservedType277 Default;
    }
    internal sealed class ReservedType278
    {
        protected internal static readonly ReservedType278 Default;
    }
    internal sealed class ReservedType279
    {
        internal static readonly ReservedType279 Default;
    }
    internal sealed class ReservedType280
    {
        protected internal static readonly ReservedType280 Default;
    }
    internal sealed class ReservedType281
    {
        protected internal static readonly ReservedType281 Default;
    }
    internal sealed class ReservedType282
    {
        protected internal static readonly ReservedType282 Default;
    }
    internal sealed class ReservedType283
    {
        protected internal static readonly ReservedType283 Default;
    }
    internal sealed class ReservedType284
    {
        internal static readonly ReservedType284 Default;
    }
    internal sealed class ReservedType285
    {
        protected internal static readonly ReservedType285 Default;
    }
    internal sealed class ReservedType286
    {
        protected internal static readonly ReservedType286 Default;
        /// <summary>
        /// Default and Alternate of ReservedType286 compare equal to each other and to the Default
        /// or Alternate field of any other class here once each is cast to object. Every one of
        /// them is null.
        /// </summary>
        internal static readonly ReservedType286 Alternate;
    }
    internal sealed class ReservedType287
    {
        internal static readonly ReservedType287 Default;
    }
    internal sealed class ReservedType288
    {
        protected internal static readonly ReservedType288 Default;
    }
    internal sealed class ReservedType289
    {
        protected internal static readonly ReservedType289 Default;
    }
    internal sealed class ReservedType290
    {
        protected internal static readonly ReservedType290 Default;
    }
    internal sealed class ReservedType291
    {
        protected internal static readonly ReservedType291 Default;
    }
    internal sealed class ReservedType292
    {
        internal static readonly ReservedType292 Default;
    }
    internal sealed class ReservedType293
    {
        protected internal static readonly ReservedType293 Default;
    }
    internal sealed class ReservedType294
    {
        internal static readonly ReservedType294 Default;
    }
    internal sealed class ReservedType295
    {
        internal static readonly ReservedType295 Default;
    }
    internal sealed class ReservedType296
    {
        internal static readonly ReservedType296 Default;
    }
    internal sealed class ReservedType297
    {
        protected internal static readonly ReservedType297 Default;
    }
    internal sealed class ReservedType298
    {
        internal static readonly ReservedType298 Default;
    }
    internal sealed class ReservedType299
    {
        protected internal static readonly ReservedType299 Default;
    }
    internal sealed class ReservedType300
    {
        internal static readonly ReservedType300 Default;
    }
    internal sealed class ReservedType301
    {
        protected internal static readonly ReservedType301 Default;
    }
    internal sealed class ReservedType302
    {
        internal static readonly ReservedType302 Default;
    }
    internal sealed class ReservedType303
    {
        protected internal static readonly ReservedType303 Default;
    }
    internal sealed class ReservedType304
    {
        internal static readonly ReservedType304 Default;
    }
    internal sealed class ReservedType305
    {
        internal static readonly ReservedType305 Default;
    }
    internal sealed class ReservedType306
    {
        internal static readonly ReservedType306 Default;
    }
    internal sealed class ReservedType307
    {
        internal static readonly ReservedType307 Default;
        /// <summary>
        /// Default is internal and Alternate is protected internal. Reading Alternate through the
        /// class name works from anywhere in the assembly, and no derived class can exist to use
        /// the protected access.
        /// </summary>
        protected internal static readonly ReservedType307 Alternate;
    }
    internal sealed class ReservedType308
    {
        internal static readonly ReservedType308 Default;
    }
    internal sealed class ReservedType309
    {
        protected internal static readonly ReservedType309 Default;
    }
    internal sealed class ReservedType310
    {
        internal static readonly ReservedType310 Default;
    }
    internal sealed class ReservedType311
    {
        internal static readonly ReservedType311 Default;
    }
    internal sealed class ReservedType312
    {
        protected internal static readonly ReservedType312 Default;
    }
    internal sealed class ReservedType313
    {
        internal static readonly ReservedType313 Default;
    }
    internal sealed class ReservedType314
    {
        protected internal static readonly ReservedType314 Default;
    }
    internal sealed class ReservedType315
    {
        protected internal static readonly ReservedType315 Default;
    }
    internal sealed class ReservedType316
    {
        internal static readonly ReservedType316 Default;
    }
    internal sealed class ReservedType317
    {
        internal static readonly ReservedType317 Default;
    }
    internal sealed class ReservedType318
    {
        protected internal static readonly ReservedType318 Default;
    }
    internal sealed class ReservedType319
    {
        internal static readonly ReservedType319 Default;
    }
    internal sealed class ReservedType320
    {
        protected internal static readonly ReservedType320 Default;
    }
    internal sealed class ReservedType321
    {
        internal static readonly ReservedType321 Default;
    }
    internal sealed class ReservedType322
    {
        protected internal static readonly ReservedType322 Default;
    }
    internal sealed class ReservedType323
    {
        internal static readonly ReservedType323 Default;
    }
    internal sealed class ReservedType324
    {
        internal static readonly ReservedType324 Default;
    }
    internal sealed class ReservedType325
    {
        internal static readonly ReservedType325 Default;
    }
    internal sealed class ReservedType326
    {
        internal static readonly ReservedType326 Default;
    }
    internal sealed class ReservedType327
    {
        protected internal static readonly ReservedType327 Default;
    }
    internal sealed class ReservedType328
    {
        protected internal static readonly ReservedType328 Default;
    }
    internal sealed class ReservedType329
    {
        internal static readonly ReservedType329 Default;
    }
    internal sealed class ReservedType330
    {
        internal static readonly ReservedType330 Default;
    }
    internal sealed class ReservedType331
    {
        protected internal static readonly ReservedType331 Default;
    }
    internal sealed class ReservedType332
    {
        internal static readonly ReservedType332 Default;
    }
    internal sealed class ReservedType333
    {
        protected internal static readonly ReservedType333 Default;
    }
    internal sealed class ReservedType334
    {
        internal static readonly ReservedType334 Default;
    }
    internal sealed class ReservedType335
    {
        internal static readonly ReservedType335 Default;
    }
    internal sealed class ReservedType336
    {
        protected internal static readonly ReservedType336 Default;
    }
    internal sealed class ReservedType337
    {
        internal static readonly ReservedType337 Default;
    }
    internal sealed class ReservedType338
    {
        internal static readonly ReservedType338 Default;
    }
    internal sealed class ReservedType339
    {
        protected internal static readonly ReservedType339 Default;
    }
    internal sealed class ReservedType340
    {
        internal static readonly ReservedType340 Default;
    }
    internal sealed class ReservedType341
    {
        protected internal static readonly ReservedType341 Default;
    }
    /// <summary>
    /// [Flags] changes how values print and parse. A combination such as 10 prints as "LeftBorder,
    /// RightBorder", and Enum.Parse accepts that comma-separated text back. The underlying type is
    /// byte, so values range from 0 to 255; the four named bits use 1, 2, 4 and 8, and all four
    /// together make 15.
    /// </summary>
    [Flags]
    internal enum CellBorders : byte
    {
        /// <summary>
        /// NoBorder is 0. HasFlag(NoBorder) is therefore true for every value, and (b &amp;
        /// NoBorder) is always 0. A value with no border set is recognised by comparing it with
        /// NoBorder: b == CellBorders.NoBorder.
        /// </summary>
        NoBorder = 0,
        /// <summary>
        /// BottomBorder is bit 0, value 1. It is set when (b &amp; CellBorders.BottomBorder) != 0.
        /// For example, with b = 5 (TopBorder | BottomBorder), 5 &amp; 1 = 1, so the bottom border
        /// is set.
        /// </summary>
        BottomBorder = 1,
        /// <summary>
        /// LeftBorder is bit 1, value 2. LeftBorder | BottomBorder is 3 and prints as
        /// "BottomBorder, LeftBorder", because Flags output lists members in ascending value order.
        /// </summary>
        LeftBorder = 2,
        /// <summary>
        /// TopBorder is bit 2, value 4. Clearing it from a full box works as b &amp;
        /// ~CellBorders.TopBorder. The complement of 4 within a byte is 251, and 15 &amp; 251 = 11,
        /// which is Bottom, Left and Right.
        /// </summary>
        TopBorder = 4,
        /// <summary>
        /// RightBorder is bit 3, value 8, the highest named bit. LeftBorder | RightBorder is 10,
        /// and all four bits together are 15. Bits 4 to 7 of the byte have no name, so a value such
        /// as 16 prints as "16" rather than as a list of members.
        /// </summary>
        RightBorder = 8,
    }
    internal sealed class ReservedType342
    {
        internal static readonly ReservedType342 Default;
    }
    internal sealed class ReservedType343
    {
        internal static readonly ReservedType343 Default;
    }
    internal sealed class ReservedType344
    {
        protected internal static readonly ReservedType344 Default;
    }
    internal sealed class ReservedType345
    {
        protected internal static readonly ReservedType345 Default;
    }
    internal sealed class ReservedType346
    {
        internal static readonly ReservedType346 Default;
    }
    internal sealed class ReservedType347
    {
        protected internal static readonly ReservedType347 Default;
    }
    internal sealed class ReservedType348
    {
        protected internal static readonly ReservedType348 Default;
    }
    internal sealed class ReservedType349
    {
        protected internal static readonly ReservedType349 Default;
        /// <summary>
        /// Default is protected internal and Alternate is internal. As with every two-field class
        /// here, neither is assigned, so both are null.
        /// </summary>
        internal static readonly ReservedType349 Alternate;
    }
    internal sealed class ReservedType350
    {
        internal static readonly ReservedType350 Default;
    }
    internal sealed class ReservedType351
    {
        protected internal static readonly ReservedType351 Default;
    }
    internal sealed class ReservedType352
    {
        protected internal static readonly ReservedType352 Default;
    }
    internal sealed class ReservedType353
    {
        internal static readonly ReservedType353 Default;
    }
    internal sealed class ReservedType354
    {
        protected internal static readonly ReservedType354 Default;
        /// <summary>
        /// ReservedType354 has no static constructor or initializer. Reading Alternate or Default
        /// therefore runs no code of this class and returns null.
        /// </summary>
        internal static readonly ReservedType354 Alternate;
    }
    internal sealed class ReservedType355
    {
        internal static readonly ReservedType355 Default;
    }
    internal sealed class ReservedType356
    {
        protected internal static readonly ReservedType356 Default;
    }
    internal sealed class ReservedType357
    {
        protected internal static readonly ReservedType357 Default;
    }
    internal sealed class ReservedType358
    {
        protected internal static readonly ReservedType358 Default;
    }
    internal sealed class ReservedType359
    {
        protected internal static readonly ReservedType359 Default;
        /// <summary>
        /// Default and Alternate are the only members declared by ReservedType359. Apart from these
        /// two null fields, the class offers only what it inherits from object.
        /// </summary>
        internal static readonly ReservedType359 Alternate;
    }
    internal sealed class ReservedType360
    {
        internal static readonly ReservedType360 Default;
    }
    internal sealed class ReservedType361
    {
        internal static readonly ReservedType361 Default;
    }
    internal sealed class ReservedType362
    {
        internal static readonly ReservedType362 Default;
    }
    internal sealed class ReservedType363
    {
        protected internal static readonly ReservedType363 Default;
    }
    internal sealed class ReservedType364
    {
        protected internal static readonly ReservedType364 Default;
    }
    internal sealed class ReservedType365
    {
        protected internal static readonly ReservedType365 Default;
    }
    internal sealed class ReservedType366
    {
        internal static readonly ReservedType366 Default;
    }
    internal sealed class ReservedType367
    {
        protected internal static readonly ReservedType367 Default;
    }
    internal sealed class ReservedType368
    {
        protected internal static readonly ReservedType368 Default;
    }
    internal sealed class ReservedType369
    {
        internal static readonly ReservedType369 Default;
    }
    internal sealed class ReservedType370
    {
        protected internal static readonly ReservedType370 Default;
    }
    internal sealed class ReservedType371
    {
        protected internal static readonly ReservedType371 Default;
    }
    internal sealed class ReservedType372
    {
        protected internal static readonly ReservedType372 Default;
    }
    internal sealed class ReservedType373
    {
        protected internal static readonly ReservedType373 Default;
    }
    internal sealed class ReservedType374
    {
        protected internal static readonly ReservedType374 Default;
    }
    internal sealed class ReservedType375
    {
        protected internal static readonly ReservedType375 Default;
    }
    internal sealed class ReservedType376
    {
        internal static readonly ReservedType376 Default;
    }
    internal sealed class ReservedType377
    {
        protected internal static readonly ReservedType377 Default;
    }
    internal sealed class ReservedType378
    {
        protected internal static readonly ReservedType378 Default;
    }
    internal sealed class ReservedType379
    {
        protected internal static readonly ReservedType379 Default;
        /// <summary>
        /// Default is protected internal and Alternate is internal. Since the class is sealed, both
        /// fields reach the same code: anything in this assembly.
        /// </summary>
        internal static readonly ReservedType379 Alternate;
    }
    internal sealed class ReservedType380
    {
        internal static readonly ReservedType380 Default;
    }
    internal sealed class ReservedType381
    {
        protected internal static readonly ReservedType381 Default;
    }
    internal sealed class ReservedType382
    {
        internal static readonly ReservedType382 Default;
    }
    internal sealed class ReservedType383
    {
        protected internal static readonly ReservedType383 Default;
    }
    internal sealed class ReservedType384
    {
        internal static readonly ReservedType384 Default;
        /// <summary>
        /// Default is internal and Alternate is protected internal. Both fields keep their starting
        /// value of null, because C# lets only the class's own initializers or static constructor
        /// write a static readonly field.
        /// </summary>
        protected internal static readonly ReservedType384 Alternate;
    }
    internal sealed class ReservedType385
    {
        protected internal static readonly ReservedType385 Default;
    }
    internal sealed class ReservedType386
    {
        protected internal static readonly ReservedType386 Default;
    }
    internal sealed class ReservedType387
    {
        internal static readonly ReservedType387 Default;
    }
    internal sealed class ReservedType388
    {
        internal static readonly ReservedType388 Default;
    }
    internal sealed class ReservedType389
    {
        protected internal static readonly ReservedType389 Default;
    }
    internal sealed class ReservedType390
    {
        internal static readonly ReservedType390 Default;
    }
    internal sealed class ReservedType391
    {
        internal static readonly ReservedType391 Default;
    }
    internal sealed class ReservedType392
    {
        protected internal static readonly ReservedType392 Default;
    }
    internal sealed class ReservedType393
    {
        protected internal static readonly ReservedType393 Default;
    }
    internal sealed class ReservedType394
    {
        protected internal static readonly ReservedType394 Default;
    }
    internal sealed class ReservedType395
    {
        protected internal static readonly ReservedType395 Default;
    }
    internal sealed class ReservedType396
    {
        protected internal static readonly ReservedType396 Default;
    }
    internal sealed class ReservedType397
    {
        internal static readonly ReservedType397 Default;
    }
    internal sealed class ReservedType398
    {
        protected internal static readonly ReservedType398 Default;
    }
    internal sealed class ReservedType399
    {
        protected internal static readonly ReservedType399 Default;
    }
    internal sealed class ReservedType400
    {
        internal static readonly ReservedType400 Default;
    }
    internal sealed class ReservedType401
    {
        protected internal static readonly ReservedType401 Default;
    }
    internal sealed class ReservedType402
    {
        protected internal static readonly ReservedType402 Default;
    }
    internal sealed class ReservedType403
    {
        protected internal static readonly ReservedType403 Default;
    }
    internal sealed class ReservedType404
    {
        internal static readonly ReservedType404 Default;
    }
    internal sealed class ReservedType405
    {
        internal static readonly ReservedType405 Default;
    }
    internal sealed class ReservedType406
    {
        protected internal static readonly ReservedType406 Default;
        /// <summary>
        /// Default is protected internal and Alternate is internal. An expression like Alternate ??
        /// Default still yields null, since both operands are null.
        /// </summary>
        internal static readonly ReservedType406 Alternate;
    }
    internal sealed class ReservedType407
    {
        internal static readonly ReservedType407 Default;
        /// <summary>
        /// This class flips the modifiers of ReservedType406: Default is internal and Alternate is
        /// protected internal. In a sealed class both spellings allow the same access, and both
        /// fields are null.
        /// </summary>
        protected internal static readonly ReservedType407 Alternate;
    }
    internal sealed class ReservedType408
    {
        protected internal static readonly ReservedType408 Default;
    }
    internal sealed class ReservedType409
    {
        protected internal static readonly ReservedType409 Default;
    }
    internal sealed class ReservedType410
    {
        protected internal static readonly ReservedType410 Default;
    }
    internal sealed class ReservedType411
    {
        internal static readonly ReservedType411 Default;
    }
    internal sealed class ReservedType412
    {
        protected internal static readonly ReservedType412 Default;
        /// <summary>
        /// Default is protected internal and Alternate is internal, the same layout as
        /// ReservedType406. Both fields hold null, like every Default and Alternate field in this
        /// namespace.
        /// </summary>
        internal static readonly ReservedType412 Alternate;
    }
}
