/*
 * Declares a long run of sealed marker types in the Printing namespace, plus the PrintElementKind
 * enum. Each marker type holds one shared object in a static readonly field named Instance,
 * created by a field initializer. A few types also hold a second, separately built object named
 * OtherInstance. No marker type declares instance fields or methods, so an object can be told
 * apart only by its runtime type and its reference. None of these initializers refers to another
 * type, so the types need no order of use or setup between them.
 */
namespace Printing
{
using System.Drawing;                                   
using System.IO.Packaging;                              
using System.Windows.Threading;                         

/// <summary>
/// The class declares no constructor, so the compiler supplies a parameterless one. That
/// constructor is reachable anywhere in the assembly, which means Instance is a shared object
/// rather than the only possible one. For example, new Marker011() yields an object for which
/// ReferenceEquals(x, Marker011.Instance) is false, while x is Marker011 is still true.
/// </summary>
internal sealed class Marker011
{
  /// <summary>
  /// The runtime runs a type's static field initializers once, under its own lock, so concurrent
  /// first readers all receive the same reference. readonly stops later reassignment, and the
  /// object has no fields to change. Together these make the value fixed for the life of the
  /// process.
  /// </summary>
  protected internal static readonly Marker011 Instance = new Marker011();
}

internal sealed class Marker012
{
  protected internal static readonly Marker012 Instance = new Marker012();
}

internal sealed class Marker013
{
  /// <summary>
  /// This field is plain internal, while many neighbours are protected internal. Because every
  /// marker type is sealed, no derived type can exist, so the protected half adds no reach. Both
  /// forms are visible to exactly the same code in this assembly.
  /// </summary>
  internal static readonly Marker013 Instance = new Marker013();
}

internal sealed class Marker014
{
  internal static readonly Marker014 Instance = new Marker014();
}

internal sealed class Marker015
{
  internal static readonly Marker015 Instance = new Marker015();
}

internal sealed class Marker016
{
  protected internal static readonly Marker016 Instance = new Marker016();
}

internal sealed class Marker017
{
  internal static readonly Marker017 Instance = new Marker017();
}

internal sealed class Marker018
{
  protected internal static readonly Marker018 Instance = new Marker018();
}

internal sealed class Marker019
{
  protected internal static readonly Marker019 Instance = new Marker019();
}

internal sealed class Marker020
{
  protected internal static readonly Marker020 Instance = new Marker020();
}

internal sealed class Marker021
{
  protected internal static readonly Marker021 Instance = new Marker021();
}

internal sealed class Marker022
{
  internal static readonly Marker022 Instance = new Marker022();
}

internal sealed class Marker023
{
  internal static readonly Marker023 Instance = new Marker023();
}

internal sealed class Marker024
{
  internal static readonly Marker024 Instance = new Marker024();
}

internal sealed class Marker025
{
  protected internal static readonly Marker025 Instance = new Marker025();
}

internal sealed class Marker026
{
  protected internal static readonly Marker026 Instance = new Marker026();
}

internal sealed class Marker027
{
  internal static readonly Marker027 Instance = new Marker027();
}

internal sealed class Marker028
{
  internal static readonly Marker028 Instance = new Marker028();
}

internal sealed class Marker029
{
  protected internal static readonly Marker029 Instance = new Marker029();
}

internal sealed class Marker030
{
  internal static readonly Marker030 Instance = new Marker030();
  /// <summary>
  /// Static initializers run in declaration order, so Instance is built first and OtherInstance
  /// second, as two distinct objects. Instance == OtherInstance is false, and a check against one
  /// never matches the other even though neither carries data.
  /// </summary>
  protected internal static readonly Marker030 OtherInstance = new Marker030();
}

internal sealed class Marker031
{
  protected internal static readonly Marker031 Instance = new Marker031();
}

internal sealed class Marker032
{
  internal static readonly Marker032 Instance = new Marker032();
}

internal sealed class Marker033
{
  internal static readonly Marker033 Instance = new Marker033();
}

internal sealed class Marker034
{
  protected internal static readonly Marker034 Instance = new Marker034();
}

internal sealed class Marker035
{
  internal static readonly Marker035 Instance = new Marker035();
}

internal sealed class Marker036
{
  protected internal static readonly Marker036 Instance = new Marker036();
}

internal sealed class Marker037
{
  internal static readonly Marker037 Instance = new Marker037();
}

internal sealed class Marker038
{
  protected internal static readonly Marker038 Instance = new Marker038();
}

internal sealed class Marker039
{
  /// <summary>
  /// There is no static constructor, so the runtime may run this initializer at any point before
  /// the field is first read, not exactly at first read. Adding a static constructor would pin
  /// initialization to first access but would not change the stored value.
  /// </summary>
  internal static readonly Marker039 Instance = new Marker039();
}

internal sealed class Marker040
{
  protected internal static readonly Marker040 Instance = new Marker040();
}

internal sealed class Marker041
{
  protected internal static readonly Marker041 Instance = new Marker041();
}

internal sealed class Marker042
{
  internal static readonly Marker042 Instance = new Marker042();
}

internal sealed class Marker043
{
  protected internal static readonly Marker043 Instance = new Marker043();
}

internal sealed class Marker044
{
  protected internal static readonly Marker044 Instance = new Marker044();
}

internal sealed class Marker045
{
  protected internal static readonly Marker045 Instance = new Marker045();
}

internal sealed class Marker046
{
  internal static readonly Marker046 Instance = new Marker046();
}

internal sealed class Marker047
{
  protected internal static readonly Marker047 Instance = new Marker047();
}

internal sealed class Marker048
{
  protected internal static readonly Marker048 Instance = new Marker048();
}

internal sealed class Marker049
{
  internal static readonly Marker049 Instance = new Marker049();
}

internal sealed class Marker050
{
  protected internal static readonly Marker050 Instance = new Marker050();
}

internal sealed class Marker051
{
  protected internal static readonly Marker051 Instance = new Marker051();
}

internal sealed class Marker052
{
  protected internal static readonly Marker052 Instance = new Marker052();
}

internal sealed class Marker053
{
  protected internal static readonly Marker053 Instance = new Marker053();
}

internal sealed class Marker054
{
  protected internal static readonly Marker054 Instance = new Marker054();
}

internal sealed class Marker055
{
  internal static readonly Marker055 Instance = new Marker055();
}

internal sealed class Marker056
{
  protected internal static readonly Marker056 Instance = new Marker056();
}

internal sealed class Marker057
{
  internal static readonly Marker057 Instance = new Marker057();
}

internal sealed class Marker058
{
  internal static readonly Marker058 Instance = new Marker058();
}

internal sealed class Marker059
{
  internal static readonly Marker059 Instance = new Marker059();
}

internal sealed class Marker060
{
  /// <summary>
  /// Equals and GetHashCode are inherited from object, so they compare and hash by reference. Used
  /// as a dictionary key, Marker060.Instance finds only entries stored under that same reference; a
  /// freshly constructed Marker060 is a different key.
  /// </summary>
  internal static readonly Marker060 Instance = new Marker060();
}

internal sealed class Marker061
{
  internal static readonly Marker061 Instance = new Marker061();
}

internal sealed class Marker062
{
  internal static readonly Marker062 Instance = new Marker062();
}

internal sealed class Marker063
{
  internal static readonly Marker063 Instance = new Marker063();
}

internal sealed class Marker064
{
  internal static readonly Marker064 Instance = new Marker064();
}

internal sealed class Marker065
{
  protected internal static readonly Marker065 Instance = new Marker065();
}

internal sealed class Marker066
{
  protected internal static readonly Marker066 Instance = new Marker066();
}

internal sealed class Marker067
{
  internal static readonly Marker067 Instance = new Marker067();
}

internal sealed class Marker068
{
  protected internal static readonly Marker068 Instance = new Marker068();
}

internal sealed class Marker069
{
  internal static readonly Marker069 Instance = new Marker069();
}

internal sealed class Marker070
{
  protected internal static readonly Marker070 Instance = new Marker070();
}

internal sealed class Marker071
{
  internal static readonly Marker071 Instance = new Marker071();
}

internal sealed class Marker072
{
  protected internal static readonly Marker072 Instance = new Marker072();
}

internal sealed class Marker073
{
  protected internal static readonly Marker073 Instance = new Marker073();
}

internal sealed class Marker074
{
  protected internal static readonly Marker074 Instance = new Marker074();
}

internal sealed class Marker075
{
  protected internal static readonly Marker075 Instance = new Marker075();
}

internal sealed class Marker076
{
  internal static readonly Marker076 Instance = new Marker076();
}

internal sealed class Marker077
{
  protected internal static readonly Marker077 Instance = new Marker077();
}

internal sealed class Marker078
{
  protected internal static readonly Marker078 Instance = new Marker078();
}

internal sealed class Marker079
{
  internal static readonly Marker079 Instance = new Marker079();
}

internal sealed class Marker080
{
  protected internal static readonly Marker080 Instance = new Marker080();
}

internal sealed class Marker081
{
  protected internal static readonly Marker081 Instance = new Marker081();
}

internal sealed class Marker082
{
  protected internal static readonly Marker082 Instance = new Marker082();
}

internal sealed class Marker083
{
  protected internal static readonly Marker083 Instance = new Marker083();
}

internal sealed class Marker084
{
  protected internal static readonly Marker084 Instance = new Marker084();
  /// <summary>
  /// Here the visibility is reversed compared with Marker030: Instance is protected internal and
  /// OtherInstance is plain internal. Since the class is sealed, both fields reach the same
  /// callers, but they still hold two different objects.
  /// </summary>
  internal static readonly Marker084 OtherInstance = new Marker084();
}

internal sealed class Marker085
{
  protected internal static readonly Marker085 Instance = new Marker085();
}

internal sealed class Marker086
{
  protected internal static readonly Marker086 Instance = new Marker086();
}

internal sealed class Marker087
{
  internal static readonly Marker087 Instance = new Marker087();
}

internal sealed class Marker088
{
  protected internal static readonly Marker088 Instance = new Marker088();
}

internal sealed class Marker089
{
  protected internal static readonly Marker089 Instance = new Marker089();
}

internal sealed class Marker090
{
  internal static readonly Marker090 Instance = new Marker090();
}

internal sealed class Marker091
{
  internal static readonly Marker091 Instance = new Marker091();
}

internal sealed class Marker092
{
  internal static readonly Marker092 Instance = new Marker092();
}

internal sealed class Marker093
{
  protected internal static readonly Marker093 Instance = new Marker093();
}

internal sealed class Marker094
{
  protected internal static readonly Marker094 Instance = new Marker094();
}

internal sealed class Marker095
{
  internal static readonly Marker095 Instance = new Marker095();
}

internal sealed class Marker096
{
  internal static readonly Marker096 Instance = new Marker096();
}

internal sealed class Marker097
{
  protected internal static readonly Marker097 Instance = new Marker097();
}

internal sealed class Marker098
{
  internal static readonly Marker098 Instance = new Marker098();
}

internal sealed class Marker099
{
  protected internal static readonly Marker099 Instance = new Marker099();
}

internal sealed class Marker100
{
  internal static readonly Marker100 Instance = new Marker100();
}

internal sealed class Marker101
{
  protected internal static readonly Marker101 Instance = new Marker101();
}

internal sealed class Marker102
{
  protected internal static readonly Marker102 Instance = new Marker102();
}

internal sealed class Marker103
{
  internal static readonly Marker103 Instance = new Marker103();
}

internal sealed class Marker104
{
  internal static readonly Marker104 Instance = new Marker104();
}

internal sealed class Marker105
{
  internal static readonly Marker105 Instance = new Marker105();
}

internal sealed class Marker106
{
  protected internal static readonly Marker106 Instance = new Marker106();
}

internal sealed class Marker107
{
  protected internal static readonly Marker107 Instance = new Marker107();
}

internal sealed class Marker108
{
  protected internal static readonly Marker108 Instance = new Marker108();
}

internal sealed class Marker109
{
  protected internal static readonly Marker109 Instance = new Marker109();
}

internal sealed class Marker110
{
  protected internal static readonly Marker110 Instance = new Marker110();
}

internal sealed class Marker111
{
  internal static readonly Marker111 Instance = new Marker111();
}

internal sealed class Marker112
{
  protected internal static readonly Marker112 Instance = new Marker112();
}

internal sealed class Marker113
{
  internal static readonly Marker113 Instance = new Marker113();
}

internal sealed class Marker114
{
  protected internal static readonly Marker114 Instance = new Marker114();
}

internal sealed class Marker115
{
  protected internal static readonly Marker115 Instance = new Marker115();
}

internal sealed class Marker116
{
  protected internal static readonly Marker116 Instance = new Marker116();
}

internal sealed class Marker117
{
  protected internal static readonly Marker117 Instance = new Marker117();
}

internal sealed class Marker118
{
  internal static readonly Marker118 Instance = new Marker118();
}

internal sealed class Marker119
{
  internal static readonly Marker119 Instance = new Marker119();
}

internal sealed class Marker120
{
  internal static readonly Marker120 Instance = new Marker120();
}

internal sealed class Marker121
{
  internal static readonly Marker121 Instance = new Marker121();
}

internal sealed class Marker122
{
  internal static readonly Marker122 Instance = new Marker122();
}

internal sealed class Marker123
{
  protected internal static readonly Marker123 Instance = new Marker123();
}

internal sealed class Marker124
{
  protected internal static readonly Marker124 Instance = new Marker124();
}

internal sealed class Marker125
{
  internal static readonly Marker125 Instance = new Marker125();
}

internal sealed class Marker126
{
  internal static readonly Marker126 Instance = new Marker126();
}

internal sealed class Marker127
{
  internal static readonly Marker127 Instance = new Marker127();
}

internal sealed class Marker128
{
  protected internal static readonly Marker128 Instance = new Marker128();
  /// <summary>
  /// Reading either field triggers initialization of both. Instance is assigned first, then
  /// OtherInstance, each from its own new Marker128(). The two therefore never share a reference.
  /// </summary>
  internal static readonly Marker128 OtherInstance = new Marker128();
}

internal sealed class Marker129
{
  internal static readonly Marker129 Instance = new Marker129();
}

internal sealed class Marker130
{
  protected internal static readonly Marker130 Instance = new Marker130();
}

internal sealed class Marker131
{
  protected internal static readonly Marker131 Instance = new Marker131();
}

internal sealed class Marker132
{
  protected internal static readonly Marker132 Instance = new Marker132();
}

internal sealed class Marker133
{
  protected internal static readonly Marker133 Instance = new Marker133();
}

internal sealed class Marker134
{
  internal static readonly Marker134 Instance = new Marker134();
}

internal sealed class Marker135
{
  internal static readonly Marker135 Instance = new Marker135();
}

internal sealed class Marker136
{
  protected internal static readonly Marker136 Instance = new Marker136();
}

internal sealed class Marker137
{
  protected internal static readonly Marker137 Instance = new Marker137();
}

internal sealed class Marker138
{
  internal static readonly Marker138 Instance = new Marker138();
}

internal sealed class Marker139
{
  internal static readonly Marker139 Instance = new Marker139();
}

internal sealed class Marker140
{
  protected internal static readonly Marker140 Instance = new Marker140();
}

internal sealed class Marker141
{
  internal static readonly Marker141 Instance = new Marker141();
}

internal sealed class Marker142
{
  internal static readonly Marker142 Instance = new Marker142();
}

internal sealed class Marker143
{
  protected internal static readonly Marker143 Instance = new Marker143();
}

internal sealed class Marker144
{
  internal static readonly Marker144 Instance = new Marker144();
}

internal sealed class Marker145
{
  protected internal static readonly Marker145 Instance = new Marker145();
}

internal sealed class Marker146
{
  internal static readonly Marker146 Instance = new Marker146();
}

internal sealed class Marker147
{
  internal static readonly Marker147 Instance = new Marker147();
}

internal sealed class Marker148
{
  internal static readonly Marker148 Instance = new Marker148();
}

internal sealed class Marker149
{
  internal static readonly Marker149 Instance = new Marker149();
}

internal sealed class Marker150
{
  internal static readonly Marker150 Instance = new Marker150();
}

internal sealed class Marker151
{
  protected internal static readonly Marker151 Instance = new Marker151();
}

internal sealed class Marker152
{
  protected internal static readonly Marker152 Instance = new Marker152();
}

internal sealed class Marker153
{
  protected internal static readonly Marker153 Instance = new Marker153();
}

internal sealed class Marker154
{
  internal static readonly Marker154 Instance = new Marker154();
}

internal sealed class Marker155
{
  internal static readonly Marker155 Instance = new Marker155();
}

internal sealed class Marker156
{
  protected internal static readonly Marker156 Instance = new Marker156();
}

internal sealed class Marker157
{
  protected internal static readonly Marker157 Instance = new Marker157();
}

internal sealed class Marker158
{
  protected internal static readonly Marker158 Instance = new Marker158();
}

internal sealed class Marker159
{
  protected internal static readonly Marker159 Instance = new Marker159();
}

/// <summary>
/// With no explicit values, the members get int values counting from zero: SingleShape 0,
/// SingleShapeInternal 1, Text 2, DataGrid 3, Arrow 4, Image 5. default(PrintElementKind) is
/// therefore SingleShape. Inserting or reordering a member shifts every later value, which changes
/// the meaning of any integer already stored or cast. Casting an int outside 0 to 5, for example
/// (PrintElementKind)9, succeeds without error but matches no named member; Enum.IsDefined reports
/// that.
/// </summary>
internal enum PrintElementKind { SingleShape, SingleShapeInternal, Text, DataGrid, Arrow, Image }

internal sealed class Marker160
{
  protected internal static readonly Marker160 Instance = new Marker160();
}

internal sealed class Marker161
{
  protected internal static readonly Marker161 Instance = new Marker161();
}

internal sealed class Marker162
{
  internal static readonly Marker162 Instance = new Marker162();
}

internal sealed class Marker163
{
  protected internal static readonly Marker163 Instance = new Marker163();
}

internal sealed class Marker164
{
  internal static readonly Marker164 Instance = new Marker164();
}

internal sealed class Marker165
{
  protected internal static readonly Marker165 Instance = new Marker165();
}

internal sealed class Marker166
{
  internal static readonly Marker166 Instance = new Marker166();
}

internal sealed class Marker167
{
  internal static readonly Marker167 Instance = new Marker167();
}

internal sealed class Marker168
{
  protected internal static readonly Marker168 Instance = new Marker168();
}

internal sealed class Marker169
{
  protected internal static readonly Marker169 Instance = new Marker169();
}

internal sealed class Marker170
{
  protected internal static readonly Marker170 Instance = new Marker170();
}

internal sealed class Marker171
{
  protected internal static readonly Marker171 Instance = new Marker171();
}

internal sealed class Marker172
{
  protected internal static readonly Marker172 Instance = new Marker172();
}

internal sealed class Marker173
{
  protected internal static readonly Marker173 Instance = new Marker173();
}

internal sealed class Marker174
{
  protected internal static readonly Marker174 Instance = new Marker174();
}

internal sealed class Marker175
{
  protected internal static readonly Marker175 Instance = new Marker175();
}

internal sealed class Marker176
{
  protected internal static readonly Marker176 Instance = new Marker176();
}

internal sealed class Marker177
{
  internal static readonly Marker177 Instance = new Marker177();
}

internal sealed class Marker178
{
  protected internal static readonly Marker178 Instance = new Marker178();
}

internal sealed class Marker179
{
  protected internal static readonly Marker179 Instance = new Marker179();
  /// <summary>
  /// A second object of the same sealed type. A type test such as x is Marker179 accepts both, so
  /// only a reference comparison tells Instance and OtherInstance apart.
  /// </summary>
  internal static readonly Marker179 OtherInstance = new Marker179();
}

internal sealed class Marker180
{
  internal static readonly Marker180 Instance = new Marker180();
}

internal sealed class Marker181
{
  internal static readonly Marker181 Instance = new Marker181();
}

internal sealed class Marker182
{
  internal static readonly Marker182 Instance = new Marker182();
}

internal sealed class Marker183
{
  internal static readonly Marker183 Instance = new Marker183();
}

internal sealed class Marker184
{
  protected internal static readonly Marker184 Instance = new Marker184();
}

internal sealed class Marker185
{
  internal static readonly Marker185 Instance = new Marker185();
}

internal sealed class Marker186
{
  protected internal static readonly Marker186 Instance = new Marker186();
}

internal sealed class Marker187
{
  internal static readonly Marker187 Instance = new Marker187();
}

internal sealed class Marker188
{
  protected internal static readonly Marker188 Instance = new Marker188();
}

internal sealed class Marker189
{
  protected internal static readonly Marker189 Instance = new Marker189();
}

internal sealed class Marker190
{
  protected internal static readonly Marker190 Instance = new Marker190();
}

internal sealed class Marker191
{
  protected internal static readonly Marker191 Instance = new Marker191();
}

internal sealed class Marker192
{
  protected internal static readonly Marker192 Instance = new Marker192();
}

internal sealed class Marker193
{
  protected internal static readonly Marker193 Instance = new Marker193();
}

internal sealed class Marker194
{
  protected internal static readonly Marker194 Instance = new Marker194();
}

internal sealed class Marker195
{
  internal static readonly Marker195 Instance = new Marker195();
}

internal sealed class Marker196
{
  internal static readonly Marker196 Instance = new Marker196();
}

internal sealed class Marker197
{
  protected internal static readonly Marker197 Instance = new Marker197();
}

internal sealed class Marker198
{
  protected internal static readonly Marker198 Instance = new Marker198();
}

internal sealed class Marker199
{
  protected internal static readonly Marker199 Instance = new Marker199();
}

internal sealed class Marker200
{
  internal static readonly Marker200 Instance = new Marker200();
}

internal sealed class Marker201
{
  internal static readonly Marker201 Instance = new Marker201();
}

internal sealed class Marker202
{
  internal static readonly Marker202 Instance = new Marker202();
}

internal sealed class Marker203
{
  internal static readonly Marker203 Instance = new Marker203();
}

internal sealed class Marker204
{
  internal static readonly Marker204 Instance = new Marker204();
}

internal sealed class Marker205
{
  protected internal static readonly Marker205 Instance = new Marker205();
}

internal sealed class Marker206
{
  protected internal static readonly Marker206 Instance = new Marker206();
}

internal sealed class Marker207
{
  protected internal static readonly Marker207 Instance = new Marker207();
}

internal sealed class Marker208
{
  /// <summary>
  /// The class is sealed, so a value whose runtime type is Marker208 can only come from Marker208's
  /// own constructor. GetType() == typeof(Marker208) and x is Marker208 therefore give the same
  /// answer for any non-null x.
  /// </summary>
  internal static readonly Marker208 Instance = new Marker208();
}

internal sealed class Marker209
{
  internal static readonly Marker209 Instance = new Marker209();
}

internal sealed class Marker210
{
  protected internal static readonly Marker210 Instance = new Marker210();
}

internal sealed class Marker211
{
  internal static readonly Marker211 Instance = new Marker211();
}

internal sealed class Marker212
{
  protected internal static readonly Marker212 Instance = new Marker212();
}

internal sealed class Marker213
{
  protected internal static readonly Marker213 Instance = new Marker213();
}

internal sealed class Marker214
{
  protected internal static readonly Marker214 Instance = new Marker214();
}

internal sealed class Marker215
{
  protected internal static readonly Marker215 Instance = new Marker215();
}

internal sealed class Marker216
{
  internal static readonly Marker216 Instance = new Marker216();
}

internal sealed class Marker217
{
  protected internal static readonly Marker217 Instance = new Marker217();
  /// <summary>
  /// Built immediately after Instance in the same type initializer. Both fields are readonly, so
  /// their distinct references stay fixed once set.
  /// </summary>
  internal static readonly Marker217 OtherInstance = new Marker217();
}

internal sealed class Marker218
{
  protected internal static readonly Marker218 Instance = new Marker218();
}

internal sealed class Marker219
{
  internal static readonly Marker219 Instance = new Marker219();
}

internal sealed class Marker220
{
  protected internal static readonly Marker220 Instance = new Marker220();
}

internal sealed class Marker221
{
  protected internal static readonly Marker221 Instance = new Marker221();
}

internal sealed class Marker222
{
  protected internal static readonly Marker222 Instance = new Marker222();
}

internal sealed class Marker223
{
  protected internal static readonly Marker223 Instance = new Marker223();
}

internal sealed class Marker224
{
  internal static readonly Marker224 Instance = new Marker224();
}

internal sealed class Marker225
{
  internal static readonly Marker225 Instance = new Marker225();
}

internal sealed class Marker226
{
  protected internal static readonly Marker226 Instance = new Marker226();
}

internal sealed class Marker227
{
  protected internal static readonly Marker227 Instance = new Marker227();
}

internal sealed class Marker228
{
  internal static readonly Marker228 Instance = new Marker228();
}

internal sealed class Marker229
{
  protected internal static readonly Marker229 Instance = new Marker229();
}

internal sealed class Marker230
{
  protected internal static readonly Marker230 Instance = new Marker230();
}

internal sealed class Marker231
{
  protected internal static readonly Marker231 Instance = new Marker231();
}

internal sealed class Marker232
{
  internal static readonly Marker232 Instance = new Marker232();
}

internal sealed class Marker233
{
  protected internal static readonly Marker233 Instance = new Marker233();
}

internal sealed class Marker234
{
  protected internal static readonly Marker234 Instance = new Marker234();
}

internal sealed class Marker235
{
  protected internal static readonly Marker235 Instance = new Marker235();
}

internal sealed class Marker236
{
  protected internal static readonly Marker236 Instance = new Marker236();
}

internal sealed class Marker237
{
  protected internal static readonly Marker237 Instance = new Marker237();
  /// <summary>
  /// The same two-object layout as Marker217, applied to Marker237. Any lookup or comparison keyed
  /// on one of these fields will not match the other.
  /// </summary>
  internal static readonly Marker237 OtherInstance = new Marker237();
}

internal sealed class Marker238
{
  internal static readonly Marker238 Instance = new Marker238();
}

internal sealed class Marker239
{
  protected internal static readonly Marker239 Instance = new Marker239();
}

internal sealed class Marker240
{
  internal static readonly Marker240 Instance = new Marker240();
}

internal sealed class Marker241
{
  internal static readonly Marker241 Instance = new Marker241();
}

internal sealed class Marker242
{
  /// <summary>
  /// The type is internal, so neither it nor this field can appear in a public signature outside
  /// the assembly. The field's reference is fixed, and the object has no state to change.
  /// </summary>
  internal static readonly Marker242 Instance = new Marker242();
}
}
