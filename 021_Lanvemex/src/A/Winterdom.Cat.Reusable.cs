/*
 * Declares several hundred internal sealed marker classes. Each one holds an object of its own
 * type in a static readonly Instance field, and some also hold a second, separate object in
 * Alternate. None of these classes has instance fields or methods, so their objects carry no data
 * and differ only by type and by reference identity. Every class builds its objects in its own
 * type initializer, so no mutable state is shared and no call order has to be kept. Two small
 * enums and one public interface sit among the marker classes and do not refer to them or to each
 * other.
 */
namespace A
{
    /// <summary>
    /// Sentinel001 has no instance members, so any two of its objects behave exactly alike and code
    /// can tell them apart only by reference. Because the class is sealed, no derived class can
    /// exist, so a test such as obj is Sentinel001 matches objects of exactly this class and
    /// nothing else.
    /// </summary>
    internal sealed class Sentinel001
    {
        /// <summary>
        /// In a sealed class nothing can derive, so protected internal reaches exactly the same
        /// code as plain internal: anything in this assembly can read the field. The initializer
        /// runs inside the type initializer, and readonly forbids assigning the field anywhere
        /// else, so the reference it holds never changes once set.
        /// </summary>
        protected internal static readonly Sentinel001 Instance = new Sentinel001();
    }
    internal sealed class Sentinel002
    {
        /// <summary>
        /// The runtime runs a type initializer at most once per type, even when several threads
        /// touch the class at the same moment. Every thread that reads Sentinel002.Instance
        /// therefore gets the same object.
        /// </summary>
        internal static readonly Sentinel002 Instance = new Sentinel002();
    }
    internal sealed class Sentinel003
    {
        protected internal static readonly Sentinel003 Instance = new Sentinel003();
    }
    /// <summary>
    /// Sentinel004 holds two distinct objects of one type in its two fields, so a type test cannot
    /// separate them and only a reference comparison can.
    /// </summary>
    internal sealed class Sentinel004
    {
        /// <summary>
        /// Static field initializers run in the order they appear, so Instance is assigned before
        /// Alternate. Each is built by its own new expression, so ReferenceEquals(Instance,
        /// Alternate) is false even though both pass obj is Sentinel004. Code that must treat only
        /// one of them specially has to compare references, not types.
        /// </summary>
        internal static readonly Sentinel004 Instance = new Sentinel004();
        /// <summary>
        /// Alternate is protected internal while Instance is internal. In a sealed internal class
        /// both modifiers reach the same code, so the difference does not change who can read
        /// either field.
        /// </summary>
        protected internal static readonly Sentinel004 Alternate = new Sentinel004();
    }
    /// <summary>
    /// Sentinel005 declares no constructor, so the compiler supplies a parameterless one, and code
    /// in this assembly can write new Sentinel005(). Such an object is a different reference from
    /// Instance. Since Equals is not overridden and no == operator is declared, it compares unequal
    /// to Instance under both Equals and ==.
    /// </summary>
    internal sealed class Sentinel005
    {
        internal static readonly Sentinel005 Instance = new Sentinel005();
    }
    internal sealed class Sentinel006
    {
        /// <summary>
        /// Sentinel006 does not override ToString, so Instance.ToString() returns the full type
        /// name, A.Sentinel006. Log text built from the object shows which marker it is but not
        /// which reference.
        /// </summary>
        internal static readonly Sentinel006 Instance = new Sentinel006();
    }
    internal sealed class Sentinel007
    {
        protected internal static readonly Sentinel007 Instance = new Sentinel007();
    }
    internal sealed class Sentinel008
    {
        /// <summary>
        /// GetHashCode and Equals keep their object defaults here, so both work by identity.
        /// Sentinel008.Instance can serve as a key in a hash-based collection, where it matches
        /// only itself and never another object of the same class.
        /// </summary>
        internal static readonly Sentinel008 Instance = new Sentinel008();
    }
    internal sealed class Sentinel009
    {
        protected internal static readonly Sentinel009 Instance = new Sentinel009();
    }
    internal sealed class Sentinel010
    {
        /// <summary>
        /// Sentinel010 has a field initializer but no static constructor, which lets the runtime
        /// treat the type as beforefieldinit. The runtime may then create Instance at any point
        /// before the first read of a static field, not necessarily at the first mention of the
        /// class.
        /// </summary>
        internal static readonly Sentinel010 Instance = new Sentinel010();
    }
    internal sealed class Sentinel011
    {
        internal static readonly Sentinel011 Instance = new Sentinel011();
    }
    internal sealed class Sentinel012
    {
        protected internal static readonly Sentinel012 Instance = new Sentinel012();
    }
    internal sealed class Sentinel013
    {
        internal static readonly Sentinel013 Instance = new Sentinel013();
    }
    internal sealed class Sentinel014
    {
        /// <summary>
        /// A null reference fails the test x is Sentinel014 and also compares unequal to Instance.
        /// Both checks therefore reject null without a separate null test.
        /// </summary>
        protected internal static readonly Sentinel014 Instance = new Sentinel014();
    }
    internal sealed class Sentinel015
    {
        protected internal static readonly Sentinel015 Instance = new Sentinel015();
    }
    internal sealed class Sentinel016
    {
        internal static readonly Sentinel016 Instance = new Sentinel016();
    }
    internal sealed class Sentinel017
    {
        internal static readonly Sentinel017 Instance = new Sentinel017();
    }
    internal sealed class Sentinel018
    {
        internal static readonly Sentinel018 Instance = new Sentinel018();
    }
    internal sealed class Sentinel019
    {
        internal static readonly Sentinel019 Instance = new Sentinel019();
    }
    internal sealed class Sentinel020
    {
        protected internal static readonly Sentinel020 Instance = new Sentinel020();
    }
    internal sealed class Sentinel021
    {
        internal static readonly Sentinel021 Instance = new Sentinel021();
    }
    internal sealed class Sentinel022
    {
        internal static readonly Sentinel022 Instance = new Sentinel022();
    }
    internal sealed class Sentinel023
    {
        internal static readonly Sentinel023 Instance = new Sentinel023();
    }
    /// <summary>
    /// Sentinel024 gives its first field protected internal and its second plain internal, the
    /// reverse of Sentinel004. Because the class is sealed and internal, both fields are still
    /// readable from the same code, which is all of this assembly.
    /// </summary>
    internal sealed class Sentinel024
    {
        protected internal static readonly Sentinel024 Instance = new Sentinel024();
        /// <summary>
        /// The type initializer creates Alternate even when code only ever reads Instance, because
        /// running the initializer evaluates every static field initializer in the class. Reading
        /// either field therefore leaves both objects in place.
        /// </summary>
        internal static readonly Sentinel024 Alternate = new Sentinel024();
    }
    internal sealed class Sentinel025
    {
        internal static readonly Sentinel025 Instance = new Sentinel025();
    }
    internal sealed class Sentinel026
    {
        protected internal static readonly Sentinel026 Instance = new Sentinel026();
    }
    internal sealed class Sentinel027
    {
        protected internal static readonly Sentinel027 Instance = new Sentinel027();
    }
    internal sealed class Sentinel028
    {
        internal static readonly Sentinel028 Instance = new Sentinel028();
    }
    internal sealed class Sentinel029
    {
        protected internal static readonly Sentinel029 Instance = new Sentinel029();
    }
    internal sealed class Sentinel030
    {
        internal static readonly Sentinel030 Instance = new Sentinel030();
    }
    internal sealed class Sentinel031
    {
        internal static readonly Sentinel031 Instance = new Sentinel031();
        /// <summary>
        /// Instance and Alternate return the same type from GetType() and the same text from
        /// ToString(), A.Sentinel031. Diagnostics that print the object cannot show which of the
        /// two it was.
        /// </summary>
        protected internal static readonly Sentinel031 Alternate = new Sentinel031();
    }
    internal sealed class Sentinel032
    {
        protected internal static readonly Sentinel032 Instance = new Sentinel032();
    }
    internal sealed class Sentinel033
    {
        protected internal static readonly Sentinel033 Instance = new Sentinel033();
    }
    internal sealed class Sentinel034
    {
        internal static readonly Sentinel034 Instance = new Sentinel034();
    }
    internal sealed class Sentinel035
    {
        protected internal static readonly Sentinel035 Instance = new Sentinel035();
    }
    internal sealed class Sentinel036
    {
        internal static readonly Sentinel036 Instance = new Sentinel036();
    }
    internal sealed class Sentinel037
    {
        protected internal static readonly Sentinel037 Instance = new Sentinel037();
    }
    internal sealed class Sentinel038
    {
        protected internal static readonly Sentinel038 Instance = new Sentinel038();
    }
    internal sealed class Sentinel039
    {
        protected internal static readonly Sentinel039 Instance = new Sentinel039();
    }
    internal sealed class Sentinel040
    {
        internal static readonly Sentinel040 Instance = new Sentinel040();
    }
    internal sealed class Sentinel041
    {
        protected internal static readonly Sentinel041 Instance = new Sentinel041();
    }
    internal sealed class Sentinel042
    {
        internal static readonly Sentinel042 Instance = new Sentinel042();
    }
    internal sealed class Sentinel043
    {
        internal static readonly Sentinel043 Instance = new Sentinel043();
    }
    internal sealed class Sentinel044
    {
        internal static readonly Sentinel044 Instance = new Sentinel044();
    }
    internal sealed class Sentinel045
    {
        protected internal static readonly Sentinel045 Instance = new Sentinel045();
    }
    internal sealed class Sentinel046
    {
        protected internal static readonly Sentinel046 Instance = new Sentinel046();
    }
    internal sealed class Sentinel047
    {
        internal static readonly Sentinel047 Instance = new Sentinel047();
    }
    internal sealed class Sentinel048
    {
        internal static readonly Sentinel048 Instance = new Sentinel048();
    }
    internal sealed class Sentinel049
    {
        protected internal static readonly Sentinel049 Instance = new Sentinel049();
    }
    internal sealed class Sentinel050
    {
        protected internal static readonly Sentinel050 Instance = new Sentinel050();
    }
    internal sealed class Sentinel051
    {
        internal static readonly Sentinel051 Instance = new Sentinel051();
    }
    /// <summary>
    /// Sentinel052 exposes two objects that are equal only to themselves. Adding Instance and
    /// Alternate to a HashSet&lt;object&gt; gives Count 2, while adding Instance twice gives Count
    /// 1, because the default Equals compares references.
    /// </summary>
    internal sealed class Sentinel052
    {
        protected internal static readonly Sentinel052 Instance = new Sentinel052();
        internal static readonly Sentinel052 Alternate = new Sentinel052();
    }
    internal sealed class Sentinel053
    {
        internal static readonly Sentinel053 Instance = new Sentinel053();
    }
    /// <summary>
    /// ChangeKind is stored as an int and is not marked with FlagsAttribute. Its two named values
    /// are meant to be used one at a time, not combined with bitwise operators.
    /// </summary>
    internal enum ChangeKind : int
    {
        /// <summary>
        /// Add is 0, so default(ChangeKind), an unassigned field of this type and every slot of a
        /// new ChangeKind array all read as Add until something sets them.
        /// </summary>
        Add = 0,
        /// <summary>
        /// Remove is 1, so combining the two values with | gives 0 | 1 = 1, which is Remove and
        /// loses the Add part. A cast such as (ChangeKind)5 compiles and yields an unnamed value,
        /// and Enum.IsDefined returns false for it.
        /// </summary>
        Remove = 1,
    }
    internal sealed class Sentinel054
    {
        protected internal static readonly Sentinel054 Instance = new Sentinel054();
    }
    internal sealed class Sentinel055
    {
        internal static readonly Sentinel055 Instance = new Sentinel055();
    }
    /// <summary>
    /// Sentinel056 is one of the classes whose two objects are built back to back in one type
    /// initializer. Neither field can later be made to refer to the other's object, because
    /// readonly blocks assignment outside the initializer.
    /// </summary>
    internal sealed class Sentinel056
    {
        protected internal static readonly Sentinel056 Instance = new Sentinel056();
        /// <summary>
        /// Alternate is internal and Instance is protected internal. In this sealed internal class
        /// that gives both the same reach, all of this assembly, so choosing either field is about
        /// which object is wanted, not about access.
        /// </summary>
        internal static readonly Sentinel056 Alternate = new Sentinel056();
    }
    internal sealed class Sentinel057
    {
        internal static readonly Sentinel057 Instance = new Sentinel057();
    }
    internal sealed class Sentinel058
    {
        protected internal static readonly Sentinel058 Instance = new Sentinel058();
    }
    internal sealed class Sentinel059
    {
        internal static readonly Sentinel059 Instance = new Sentinel059();
    }
    internal sealed class Sentinel060
    {
        protected internal static readonly Sentinel060 Instance = new Sentinel060();
    }
    internal sealed class Sentinel061
    {
        protected internal static readonly Sentinel061 Instance = new Sentinel061();
        /// <summary>
        /// After the type initializer finishes, neither Sentinel061 field is null, since each
        /// initializer is a plain new expression on a class with no constructor logic. A switch
        /// with case Sentinel061 accepts both objects, so a branch for one of them needs a when
        /// clause that compares references.
        /// </summary>
        internal static readonly Sentinel061 Alternate = new Sentinel061();
    }
    internal sealed class Sentinel062
    {
        protected internal static readonly Sentinel062 Instance = new Sentinel062();
    }
    internal sealed class Sentinel063
    {
        internal static readonly Sentinel063 Instance = new Sentinel063();
    }
    internal sealed class Sentinel064
    {
        internal static readonly Sentinel064 Instance = new Sentinel064();
    }
    internal sealed class Sentinel065
    {
        internal static readonly Sentinel065 Instance = new Sentinel065();
    }
    internal sealed class Sentinel066
    {
        protected internal static readonly Sentinel066 Instance = new Sentinel066();
    }
    internal sealed class Sentinel067
    {
        protected internal static readonly Sentinel067 Instance = new Sentinel067();
    }
    internal sealed class Sentinel068
    {
        protected internal static readonly Sentinel068 Instance = new Sentinel068();
    }
    internal sealed class Sentinel069
    {
        internal static readonly Sentinel069 Instance = new Sentinel069();
    }
    internal sealed class Sentinel070
    {
        protected internal static readonly Sentinel070 Instance = new Sentinel070();
    }
    internal sealed class Sentinel071
    {
        protected internal static readonly Sentinel071 Instance = new Sentinel071();
    }
    internal sealed class Sentinel072
    {
        internal static readonly Sentinel072 Instance = new Sentinel072();
        /// <summary>
        /// Comparing an object to Sentinel072.Alternate with == compares references, because the
        /// class declares no operator overload. The same comparison against Instance gives the
        /// opposite answer for either of the two objects.
        /// </summary>
        protected internal static readonly Sentinel072 Alternate = new Sentinel072();
    }
    internal sealed class Sentinel073
    {
        protected internal static readonly Sentinel073 Instance = new Sentinel073();
    }
    internal sealed class Sentinel074
    {
        protected internal static readonly Sentinel074 Instance = new Sentinel074();
    }
    internal sealed class Sentinel075
    {
        internal static readonly Sentinel075 Instance = new Sentinel075();
    }
    internal sealed class Sentinel076
    {
        internal static readonly Sentinel076 Instance = new Sentinel076();
    }
    internal sealed class Sentinel077
    {
        protected internal static readonly Sentinel077 Instance = new Sentinel077();
    }
    internal sealed class Sentinel078
    {
        protected internal static readonly Sentinel078 Instance = new Sentinel078();
    }
    internal sealed class Sentinel079
    {
        protected internal static readonly Sentinel079 Instance = new Sentinel079();
    }
    internal sealed class Sentinel080
    {
        protected internal static readonly Sentinel080 Instance = new Sentinel080();
    }
    internal sealed class Sentinel081
    {
        internal static readonly Sentinel081 Instance = new Sentinel081();
    }
    internal sealed class Sentinel082
    {
        internal static readonly Sentinel082 Instance = new Sentinel082();
    }
    internal sealed class Sentinel083
    {
        protected internal static readonly Sentinel083 Instance = new Sentinel083();
    }
    internal sealed class Sentinel084
    {
        internal static readonly Sentinel084 Instance = new Sentinel084();
    }
    internal sealed class Sentinel085
    {
        protected internal static readonly Sentinel085 Instance = new Sentinel085();
    }
    internal sealed class Sentinel086
    {
        protected internal static readonly Sentinel086 Instance = new Sentinel086();
    }
    internal sealed class Sentinel087
    {
        protected internal static readonly Sentinel087 Instance = new Sentinel087();
    }
    internal sealed class Sentinel088
    {
        internal static readonly Sentinel088 Instance = new Sentinel088();
    }
    internal sealed class Sentinel089
    {
        protected internal static readonly Sentinel089 Instance = new Sentinel089();
    }
    internal sealed class Sentinel090
    {
        protected internal static readonly Sentinel090 Instance = new Sentinel090();
    }
    internal sealed class Sentinel091
    {
        internal static readonly Sentinel091 Instance = new Sentinel091();
    }
    internal sealed class Sentinel092
    {
        protected internal static readonly Sentinel092 Instance = new Sentinel092();
    }
    internal sealed class Sentinel093
    {
        protected internal static readonly Sentinel093 Instance = new Sentinel093();
        /// <summary>
        /// Static object.Equals(Sentinel093.Instance, Sentinel093.Alternate) returns false, because
        /// the instance Equals it calls is the object default, which compares references. Equality
        /// checks cannot be used to treat the two as one value.
        /// </summary>
        internal static readonly Sentinel093 Alternate = new Sentinel093();
    }
    internal sealed class Sentinel094
    {
        internal static readonly Sentinel094 Instance = new Sentinel094();
    }
    internal sealed class Sentinel095
    {
        protected internal static readonly Sentinel095 Instance = new Sentinel095();
    }
    internal sealed class Sentinel096
    {
        internal static readonly Sentinel096 Instance = new Sentinel096();
    }
    internal sealed class Sentinel097
    {
        internal static readonly Sentinel097 Instance = new Sentinel097();
    }
    internal sealed class Sentinel098
    {
        protected internal static readonly Sentinel098 Instance = new Sentinel098();
    }
    internal sealed class Sentinel099
    {
        internal static readonly Sentinel099 Instance = new Sentinel099();
    }
    /// <summary>
    /// RCJ is public while the marker classes are internal, so code outside this assembly can
    /// implement or hold it. C# requires a base interface to be at least as accessible as the
    /// interface that extends it, so XCJ must be public too. A class that implements RCJ must also
    /// supply every member XCJ requires.
    /// </summary>
    public interface RCJ : XCJ
    {
        /// <summary>
        /// WH takes two int arguments and returns nothing, so any outcome of calling it has to show
        /// up in the implementing object's state or in side effects. Its signature uses only int,
        /// which keeps it clear of the internal types in this namespace that a public member could
        /// not expose.
        /// </summary>
        void WH(int p0, int p1);
    }
    internal sealed class Sentinel100
    {
        internal static readonly Sentinel100 Instance = new Sentinel100();
    }
    internal sealed class Sentinel101
    {
        protected internal static readonly Sentinel101 Instance = new Sentinel101();
    }
    internal sealed class Sentinel102
    {
        protected internal static readonly Sentinel102 Instance = new Sentinel102();
    }
    internal sealed class Sentinel103
    {
        protected internal static readonly Sentinel103 Instance = new Sentinel103();
    }
    internal sealed class Sentinel104
    {
        protected internal static readonly Sentinel104 Instance = new Sentinel104();
    }
    internal sealed class Sentinel105
    {
        protected internal static readonly Sentinel105 Instance = new Sentinel105();
    }
    internal sealed class Sentinel106
    {
        internal static readonly Sentinel106 Instance = new Sentinel106();
    }
    internal sealed class Sentinel107
    {
        protected internal static readonly Sentinel107 Instance = new Sentinel107();
    }
    internal sealed class Sentinel108
    {
        protected internal static readonly Sentinel108 Instance = new Sentinel108();
    }
    internal sealed class Sentinel109
    {
        protected internal static readonly Sentinel109 Instance = new Sentinel109();
    }
    internal sealed class Sentinel110
    {
        internal static readonly Sentinel110 Instance = new Sentinel110();
    }
    internal sealed class Sentinel111
    {
        protected internal static readonly Sentinel111 Instance = new Sentinel111();
    }
    internal sealed class Sentinel112
    {
        internal static readonly Sentinel112 Instance = new Sentinel112();
    }
    internal sealed class Sentinel113
    {
        protected internal static readonly Sentinel113 Instance = new Sentinel113();
    }
    internal sealed class Sentinel114
    {
        protected internal static readonly Sentinel114 Instance = new Sentinel114();
        /// <summary>
        /// An as-cast such as obj as Sentinel114 yields the same reference for Instance and for
        /// Alternate. After such a cast, code still has to compare against one of the two fields to
        /// learn which object it holds.
        /// </summary>
        internal static readonly Sentinel114 Alternate = new Sentinel114();
    }
    internal sealed class Sentinel115
    {
        internal static readonly Sentinel115 Instance = new Sentinel115();
    }
    internal sealed class Sentinel116
    {
        protected internal static readonly Sentinel116 Instance = new Sentinel116();
    }
    internal sealed class Sentinel117
    {
        protected internal static readonly Sentinel117 Instance = new Sentinel117();
    }
    internal sealed class Sentinel118
    {
        internal static readonly Sentinel118 Instance = new Sentinel118();
    }
    internal sealed class Sentinel119
    {
        internal static readonly Sentinel119 Instance = new Sentinel119();
    }
    internal sealed class Sentinel120
    {
        protected internal static readonly Sentinel120 Instance = new Sentinel120();
    }
    internal sealed class Sentinel121
    {
        internal static readonly Sentinel121 Instance = new Sentinel121();
    }
    internal sealed class Sentinel122
    {
        internal static readonly Sentinel122 Instance = new Sentinel122();
    }
    internal sealed class Sentinel123
    {
        internal static readonly Sentinel123 Instance = new Sentinel123();
    }
    internal sealed class Sentinel124
    {
        protected internal static readonly Sentinel124 Instance = new Sentinel124();
    }
    internal sealed class Sentinel125
    {
        protected internal static readonly Sentinel125 Instance = new Sentinel125();
    }
    internal sealed class Sentinel126
    {
        protected internal static readonly Sentinel126 Instance = new Sentinel126();
    }
    internal sealed class Sentinel127
    {
        internal static readonly Sentinel127 Instance = new Sentinel127();
    }
    internal sealed class Sentinel128
    {
        protected internal static readonly Sentinel128 Instance = new Sentinel128();
    }
    /// <summary>
    /// ShapeSide is a byte-sized flags enum, so its values may be combined bitwise, and ToString
    /// lists the names of every set bit. For example, InsideShape | OutsideShape is 3 and prints as
    /// InsideShape, OutsideShape. Only the two lowest bits have names; a cast such as (ShapeSide)4
    /// holds an unnamed bit and prints as 4.
    /// </summary>
    [System.FlagsAttribute]
    internal enum ShapeSide : byte
    {
        /// <summary>
        /// None is 0 and is the default value of the type. HasFlag(ShapeSide.None) returns true for
        /// every value, because x &amp; 0 equals 0, so checking for no side needs an equality test
        /// against None instead.
        /// </summary>
        None = 0,
        /// <summary>
        /// InsideShape is bit value 1. A test such as (side &amp; ShapeSide.InsideShape) != 0 holds
        /// for both 1 and 3, so it also matches a value that has both sides set.
        /// </summary>
        InsideShape = 1,
        /// <summary>
        /// OutsideShape is bit value 2. Together with InsideShape it covers the values 0 to 3: 0
        /// for neither side, 1 inside only, 2 outside only and 3 for both.
        /// </summary>
        OutsideShape = 2,
    }
    internal sealed class Sentinel129
    {
        internal static readonly Sentinel129 Instance = new Sentinel129();
    }
    internal sealed class Sentinel130
    {
        internal static readonly Sentinel130 Instance = new Sentinel130();
    }
    internal sealed class Sentinel131
    {
        internal static readonly Sentinel131 Instance = new Sentinel131();
    }
    internal sealed class Sentinel132
    {
        protected internal static readonly Sentinel132 Instance = new Sentinel132();
    }
    internal sealed class Sentinel133
    {
        protected internal static readonly Sentinel133 Instance = new Sentinel133();
    }
    internal sealed class Sentinel134
    {
        protected internal static readonly Sentinel134 Instance = new Sentinel134();
    }
    internal sealed class Sentinel135
    {
        internal static readonly Sentinel135 Instance = new Sentinel135();
    }
    internal sealed class Sentinel136
    {
        protected internal static readonly Sentinel136 Instance = new Sentinel136();
        /// <summary>
        /// Both Sentinel136 objects exist from the moment the type initializer completes. A
        /// dictionary keyed by object keeps them as two separate entries, because the default
        /// Equals does not treat them as equal.
        /// </summary>
        internal static readonly Sentinel136 Alternate = new Sentinel136();
    }
    internal sealed class Sentinel137
    {
        internal static readonly Sentinel137 Instance = new Sentinel137();
    }
    internal sealed class Sentinel138
    {
        protected internal static readonly Sentinel138 Instance = new Sentinel138();
    }
    internal sealed class Sentinel139
    {
        protected internal static readonly Sentinel139 Instance = new Sentinel139();
    }
    internal sealed class Sentinel140
    {
        internal static readonly Sentinel140 Instance = new Sentinel140();
    }
    internal sealed class Sentinel141
    {
        protected internal static readonly Sentinel141 Instance = new Sentinel141();
    }
    internal sealed class Sentinel142
    {
        protected internal static readonly Sentinel142 Instance = new Sentinel142();
    }
    internal sealed class Sentinel143
    {
        protected internal static readonly Sentinel143 Instance = new Sentinel143();
    }
    internal sealed class Sentinel144
    {
        protected internal static readonly Sentinel144 Instance = new Sentinel144();
    }
    internal sealed class Sentinel145
    {
        protected internal static readonly Sentinel145 Instance = new Sentinel145();
    }
    internal sealed class Sentinel146
    {
        internal static readonly Sentinel146 Instance = new Sentinel146();
    }
    internal sealed class Sentinel147
    {
        protected internal static readonly Sentinel147 Instance = new Sentinel147();
    }
    internal sealed class Sentinel148
    {
        protected internal static readonly Sentinel148 Instance = new Sentinel148();
        /// <summary>
        /// Alternate in Sentinel148 is internal while its Instance is protected internal. Because
        /// nothing can derive from a sealed class, the protected part adds no readers, and both
        /// fields are reachable from the same code.
        /// </summary>
        internal static readonly Sentinel148 Alternate = new Sentinel148();
    }
    internal sealed class Sentinel149
    {
        internal static readonly Sentinel149 Instance = new Sentinel149();
    }
    internal sealed class Sentinel150
    {
        protected internal static readonly Sentinel150 Instance = new Sentinel150();
    }
    internal sealed class Sentinel151
    {
        protected internal static readonly Sentinel151 Instance = new Sentinel151();
    }
    internal sealed class Sentinel152
    {
        internal static readonly Sentinel152 Instance = new Sentinel152();
    }
    internal sealed class Sentinel153
    {
        protected internal static readonly Sentinel153 Instance = new Sentinel153();
        /// <summary>
        /// Sentinel153.Alternate is assigned after Instance, since initializers run in the order
        /// they are written. Code in the type initializer itself could only see Alternate as null
        /// before that point, but the class has no such code, so outside readers always see both
        /// set.
        /// </summary>
        internal static readonly Sentinel153 Alternate = new Sentinel153();
    }
    internal sealed class Sentinel154
    {
        protected internal static readonly Sentinel154 Instance = new Sentinel154();
    }
    internal sealed class Sentinel155
    {
        internal static readonly Sentinel155 Instance = new Sentinel155();
    }
    internal sealed class Sentinel156
    {
        internal static readonly Sentinel156 Instance = new Sentinel156();
    }
    internal sealed class Sentinel157
    {
        protected internal static readonly Sentinel157 Instance = new Sentinel157();
    }
    internal sealed class Sentinel158
    {
        protected internal static readonly Sentinel158 Instance = new Sentinel158();
    }
    internal sealed class Sentinel159
    {
        protected internal static readonly Sentinel159 Instance = new Sentinel159();
    }
    internal sealed class Sentinel160
    {
        internal static readonly Sentinel160 Instance = new Sentinel160();
    }
    internal sealed class Sentinel161
    {
        internal static readonly Sentinel161 Instance = new Sentinel161();
    }
    internal sealed class Sentinel162
    {
        internal static readonly Sentinel162 Instance = new Sentinel162();
    }
    internal sealed class Sentinel163
    {
        protected internal static readonly Sentinel163 Instance = new Sentinel163();
    }
    internal sealed class Sentinel164
    {
        protected internal static readonly Sentinel164 Instance = new Sentinel164();
    }
    internal sealed class Sentinel165
    {
        protected internal static readonly Sentinel165 Instance = new Sentinel165();
    }
    internal sealed class Sentinel166
    {
        internal static readonly Sentinel166 Instance = new Sentinel166();
    }
    internal sealed class Sentinel167
    {
        protected internal static readonly Sentinel167 Instance = new Sentinel167();
    }
    internal sealed class Sentinel168
    {
        protected internal static readonly Sentinel168 Instance = new Sentinel168();
    }
    internal sealed class Sentinel169
    {
        internal static readonly Sentinel169 Instance = new Sentinel169();
        /// <summary>
        /// Sentinel169 shows the pattern with internal first and protected internal second. As
        /// elsewhere in this namespace, the modifier pair does not change access, and the two
        /// objects differ only by reference.
        /// </summary>
        protected internal static readonly Sentinel169 Alternate = new Sentinel169();
    }
    internal sealed class Sentinel170
    {
        protected internal static readonly Sentinel170 Instance = new Sentinel170();
    }
    internal sealed class Sentinel171
    {
        internal static readonly Sentinel171 Instance = new Sentinel171();
    }
    internal sealed class Sentinel172
    {
        internal static readonly Sentinel172 Instance = new Sentinel172();
        /// <summary>
        /// A method that takes a Sentinel172 parameter accepts Instance, Alternate, any object
        /// built through the implicit constructor, and null. The parameter type alone cannot
        /// restrict callers to one of the two shared objects.
        /// </summary>
        protected internal static readonly Sentinel172 Alternate = new Sentinel172();
    }
    internal sealed class Sentinel173
    {
        internal static readonly Sentinel173 Instance = new Sentinel173();
    }
    internal sealed class Sentinel174
    {
        protected internal static readonly Sentinel174 Instance = new Sentinel174();
    }
    internal sealed class Sentinel175
    {
        internal static readonly Sentinel175 Instance = new Sentinel175();
    }
    internal sealed class Sentinel176
    {
        protected internal static readonly Sentinel176 Instance = new Sentinel176();
    }
    internal sealed class Sentinel177
    {
        protected internal static readonly Sentinel177 Instance = new Sentinel177();
    }
    internal sealed class Sentinel178
    {
        protected internal static readonly Sentinel178 Instance = new Sentinel178();
    }
    internal sealed class Sentinel179
    {
        protected internal static readonly Sentinel179 Instance = new Sentinel179();
    }
    internal sealed class Sentinel180
    {
        protected internal static readonly Sentinel180 Instance = new Sentinel180();
    }
    internal sealed class Sentinel181
    {
        internal static readonly Sentinel181 Instance = new Sentinel181();
        /// <summary>
        /// ReferenceEquals(x, Sentinel181.Alternate) is the check that picks out this object and
        /// nothing else. A type test matches Instance as well, and Equals here comes down to the
        /// same reference comparison.
        /// </summary>
        protected internal static readonly Sentinel181 Alternate = new Sentinel181();
    }
    internal sealed class Sentinel182
    {
        protected internal static readonly Sentinel182 Instance = new Sentinel182();
    }
    internal sealed class Sentinel183
    {
        protected internal static readonly Sentinel183 Instance = new Sentinel183();
    }
    internal sealed class Sentinel184
    {
        internal static readonly Sentinel184 Instance = new Sentinel184();
    }
    internal sealed class Sentinel185
    {
        internal static readonly Sentinel185 Instance = new Sentinel185();
    }
    internal sealed class Sentinel186
    {
        protected internal static readonly Sentinel186 Instance = new Sentinel186();
    }
    internal sealed class Sentinel187
    {
        protected internal static readonly Sentinel187 Instance = new Sentinel187();
    }
    internal sealed class Sentinel188
    {
        protected internal static readonly Sentinel188 Instance = new Sentinel188();
    }
    internal sealed class Sentinel189
    {
        internal static readonly Sentinel189 Instance = new Sentinel189();
    }
    internal sealed class Sentinel190
    {
        internal static readonly Sentinel190 Instance = new Sentinel190();
    }
    internal sealed class Sentinel191
    {
        internal static readonly Sentinel191 Instance = new Sentinel191();
    }
    internal sealed class Sentinel192
    {
        protected internal static readonly Sentinel192 Instance = new Sentinel192();
    }
    internal sealed class Sentinel193
    {
        internal static readonly Sentinel193 Instance = new Sentinel193();
    }
    internal sealed class Sentinel194
    {
        internal static readonly Sentinel194 Instance = new Sentinel194();
        /// <summary>
        /// The Sentinel194 objects have no fields at all, so they hold no state that could change
        /// or that callers would need to keep consistent. Only the references stored in the two
        /// readonly fields carry meaning.
        /// </summary>
        protected internal static readonly Sentinel194 Alternate = new Sentinel194();
    }
    internal sealed class Sentinel195
    {
        protected internal static readonly Sentinel195 Instance = new Sentinel195();
    }
    internal sealed class Sentinel196
    {
        internal static readonly Sentinel196 Instance = new Sentinel196();
    }
    internal sealed class Sentinel197
    {
        protected internal static readonly Sentinel197 Instance = new Sentinel197();
    }
    internal sealed class Sentinel198
    {
        internal static readonly Sentinel198 Instance = new Sentinel198();
    }
    internal sealed class Sentinel199
    {
        protected internal static readonly Sentinel199 Instance = new Sentinel199();
    }
    internal sealed class Sentinel200
    {
        internal static readonly Sentinel200 Instance = new Sentinel200();
    }
    internal sealed class Sentinel201
    {
        protected internal static readonly Sentinel201 Instance = new Sentinel201();
    }
    internal sealed class Sentinel202
    {
        internal static readonly Sentinel202 Instance = new Sentinel202();
    }
    internal sealed class Sentinel203
    {
        protected internal static readonly Sentinel203 Instance = new Sentinel203();
    }
    internal sealed class Sentinel204
    {
        protected internal static readonly Sentinel204 Instance = new Sentinel204();
    }
    internal sealed class Sentinel205
    {
        internal static readonly Sentinel205 Instance = new Sentinel205();
        /// <summary>
        /// Reading Sentinel205.Alternate or Instance from any thread gives one object per field,
        /// because the runtime runs the initializer that creates both only once for the type.
        /// </summary>
        protected internal static readonly Sentinel205 Alternate = new Sentinel205();
    }
    internal sealed class Sentinel206
    {
        internal static readonly Sentinel206 Instance = new Sentinel206();
    }
    internal sealed class Sentinel207
    {
        internal static readonly Sentinel207 Instance = new Sentinel207();
    }
    internal sealed class Sentinel208
    {
        protected internal static readonly Sentinel208 Instance = new Sentinel208();
        /// <summary>
        /// Sentinel208 repeats the protected internal then internal order. Code can take either
        /// field's reference and store it freely, because readonly protects the field and not any
        /// copy of its value.
        /// </summary>
        internal static readonly Sentinel208 Alternate = new Sentinel208();
    }
    internal sealed class Sentinel209
    {
        protected internal static readonly Sentinel209 Instance = new Sentinel209();
    }
    internal sealed class Sentinel210
    {
        internal static readonly Sentinel210 Instance = new Sentinel210();
    }
    internal sealed class Sentinel211
    {
        protected internal static readonly Sentinel211 Instance = new Sentinel211();
    }
    internal sealed class Sentinel212
    {
        protected internal static readonly Sentinel212 Instance = new Sentinel212();
    }
    internal sealed class Sentinel213
    {
        protected internal static readonly Sentinel213 Instance = new Sentinel213();
    }
    internal sealed class Sentinel214
    {
        internal static readonly Sentinel214 Instance = new Sentinel214();
    }
    internal sealed class Sentinel215
    {
        protected internal static readonly Sentinel215 Instance = new Sentinel215();
    }
    internal sealed class Sentinel216
    {
        /// <summary>
        /// Sentinel216 declares no operators or overrides, so all comparisons on its objects fall
        /// back to object identity. Instance equals only itself under ==, Equals and
        /// ReferenceEquals alike.
        /// </summary>
        internal static readonly Sentinel216 Instance = new Sentinel216();
    }
    internal sealed class Sentinel217
    {
        protected internal static readonly Sentinel217 Instance = new Sentinel217();
    }
    internal sealed class Sentinel218
    {
        internal static readonly Sentinel218 Instance = new Sentinel218();
    }
    internal sealed class Sentinel219
    {
        protected internal static readonly Sentinel219 Instance = new Sentinel219();
    }
    internal sealed class Sentinel220
    {
        protected internal static readonly Sentinel220 Instance = new Sentinel220();
    }
    internal sealed class Sentinel221
    {
        protected internal static readonly Sentinel221 Instance = new Sentinel221();
    }
    internal sealed class Sentinel222
    {
        protected internal static readonly Sentinel222 Instance = new Sentinel222();
    }
    internal sealed class Sentinel223
    {
        internal static readonly Sentinel223 Instance = new Sentinel223();
    }
    internal sealed class Sentinel224
    {
        protected internal static readonly Sentinel224 Instance = new Sentinel224();
    }
    internal sealed class Sentinel225
    {
        protected internal static readonly Sentinel225 Instance = new Sentinel225();
    }
    internal sealed class Sentinel226
    {
        internal static readonly Sentinel226 Instance = new Sentinel226();
    }
    internal sealed class Sentinel227
    {
        protected internal static readonly Sentinel227 Instance = new Sentinel227();
    }
    internal sealed class Sentinel228
    {
        internal static readonly Sentinel228 Instance = new Sentinel228();
    }
    internal sealed class Sentinel229
    {
        protected internal static readonly Sentinel229 Instance = new Sentinel229();
    }
    internal sealed class Sentinel230
    {
        protected internal static readonly Sentinel230 Instance = new Sentinel230();
    }
    internal sealed class Sentinel231
    {
        protected internal static readonly Sentinel231 Instance = new Sentinel231();
    }
    internal sealed class Sentinel232
    {
        protected internal static readonly Sentinel232 Instance = new Sentinel232();
    }
    internal sealed class Sentinel233
    {
        protected internal static readonly Sentinel233 Instance = new Sentinel233();
    }
    internal sealed class Sentinel234
    {
        internal static readonly Sentinel234 Instance = new Sentinel234();
    }
    internal sealed class Sentinel235
    {
        protected internal static readonly Sentinel235 Instance = new Sentinel235();
    }
    internal sealed class Sentinel236
    {
        internal static readonly Sentinel236 Instance = new Sentinel236();
    }
    internal sealed class Sentinel237
    {
        internal static readonly Sentinel237 Instance = new Sentinel237();
    }
    internal sealed class Sentinel238
    {
        internal static readonly Sentinel238 Instance = new Sentinel238();
    }
    internal sealed class Sentinel239
    {
        internal static readonly Sentinel239 Instance = new Sentinel239();
    }
    internal sealed class Sentinel240
    {
        protected internal static readonly Sentinel240 Instance = new Sentinel240();
    }
    internal sealed class Sentinel241
    {
        protected internal static readonly Sentinel241 Instance = new Sentinel241();
    }
    internal sealed class Sentinel242
    {
        protected internal static readonly Sentinel242 Instance = new Sentinel242();
    }
    internal sealed class Sentinel243
    {
        protected internal static readonly Sentinel243 Instance = new Sentinel243();
    }
    internal sealed class Sentinel244
    {
        /// <summary>
        /// GetType() on Sentinel244.Instance returns the same Type as typeof(Sentinel244). A lookup
        /// keyed by Type therefore treats Instance and any other object of the class as one entry.
        /// </summary>
        internal static readonly Sentinel244 Instance = new Sentinel244();
    }
    internal sealed class Sentinel245
    {
        protected internal static readonly Sentinel245 Instance = new Sentinel245();
    }
    internal sealed class Sentinel246
    {
        internal static readonly Sentinel246 Instance = new Sentinel246();
    }
    internal sealed class Sentinel247
    {
        internal static readonly Sentinel247 Instance = new Sentinel247();
    }
    internal sealed class Sentinel248
    {
        protected internal static readonly Sentinel248 Instance = new Sentinel248();
    }
    internal sealed class Sentinel249
    {
        protected internal static readonly Sentinel249 Instance = new Sentinel249();
    }
    internal sealed class Sentinel250
    {
        internal static readonly Sentinel250 Instance = new Sentinel250();
    }
    internal sealed class Sentinel251
    {
        internal static readonly Sentinel251 Instance = new Sentinel251();
    }
    internal sealed class Sentinel252
    {
        internal static readonly Sentinel252 Instance = new Sentinel252();
    }
    internal sealed class Sentinel253
    {
        protected internal static readonly Sentinel253 Instance = new Sentinel253();
    }
    internal sealed class Sentinel254
    {
        protected internal static readonly Sentinel254 Instance = new Sentinel254();
    }
    internal sealed class Sentinel255
    {
        protected internal static readonly Sentinel255 Instance = new Sentinel255();
    }
    internal sealed class Sentinel256
    {
        protected internal static readonly Sentinel256 Instance = new Sentinel256();
    }
    internal sealed class Sentinel257
    {
        protected internal static readonly Sentinel257 Instance = new Sentinel257();
    }
    internal sealed class Sentinel258
    {
        internal static readonly Sentinel258 Instance = new Sentinel258();
    }
    internal sealed class Sentinel259
    {
        internal static readonly Sentinel259 Instance = new Sentinel259();
    }
    internal sealed class Sentinel260
    {
        protected internal static readonly Sentinel260 Instance = new Sentinel260();
    }
    internal sealed class Sentinel261
    {
        protected internal static readonly Sentinel261 Instance = new Sentinel261();
    }
    internal sealed class Sentinel262
    {
        internal static readonly Sentinel262 Instance = new Sentinel262();
    }
    internal sealed class Sentinel263
    {
        internal static readonly Sentinel263 Instance = new Sentinel263();
    }
    internal sealed class Sentinel264
    {
        internal static readonly Sentinel264 Instance = new Sentinel264();
    }
    internal sealed class Sentinel265
    {
        protected internal static readonly Sentinel265 Instance = new Sentinel265();
    }
    internal sealed class Sentinel266
    {
        internal static readonly Sentinel266 Instance = new Sentinel266();
    }
    internal sealed class Sentinel267
    {
        protected internal static readonly Sentinel267 Instance = new Sentinel267();
    }
    internal sealed class Sentinel268
    {
        protected internal static readonly Sentinel268 Instance = new Sentinel268();
    }
    internal sealed class Sentinel269
    {
        protected internal static readonly Sentinel269 Instance = new Sentinel269();
    }
    internal sealed class Sentinel270
    {
        protected internal static readonly Sentinel270 Instance = new Sentinel270();
    }
    internal sealed class Sentinel271
    {
        internal static readonly Sentinel271 Instance = new Sentinel271();
    }
    internal sealed class Sentinel272
    {
        internal static readonly Sentinel272 Instance = new Sentinel272();
    }
    internal sealed class Sentinel273
    {
        internal static readonly Sentinel273 Instance = new Sentinel273();
    }
    internal sealed class Sentinel274
    {
        internal static readonly Sentinel274 Instance = new Sentinel274();
        /// <summary>
        /// Sentinel274 keeps Alternate protected internal and Instance internal. A switch arm
        /// written as case Sentinel274 s when ReferenceEquals(s, Sentinel274.Alternate) is one way
        /// to separate the two objects, since the plain type pattern matches both.
        /// </summary>
        protected internal static readonly Sentinel274 Alternate = new Sentinel274();
    }
    internal sealed class Sentinel275
    {
        internal static readonly Sentinel275 Instance = new Sentinel275();
    }
    internal sealed class Sentinel276
    {
        internal static readonly Sentinel276 Instance = new Sentinel276();
    }
    internal sealed class Sentinel277
    {
        protected internal static readonly Sentinel277 Instance = new Sentinel277();
    }
    internal sealed class Sentinel278
    {
        internal static readonly Sentinel278 Instance = new Sentinel278();
    }
    internal sealed class Sentinel279
    {
        internal static readonly Sentinel279 Instance = new Sentinel279();
    }
    internal sealed class Sentinel280
    {
        internal static readonly Sentinel280 Instance = new Sentinel280();
    }
    internal sealed class Sentinel281
    {
        internal static readonly Sentinel281 Instance = new Sentinel281();
    }
    internal sealed class Sentinel282
    {
        protected internal static readonly Sentinel282 Instance = new Sentinel282();
    }
    internal sealed class Sentinel283
    {
        internal static readonly Sentinel283 Instance = new Sentinel283();
    }
    internal sealed class Sentinel284
    {
        internal static readonly Sentinel284 Instance = new Sentinel284();
    }
    internal sealed class Sentinel285
    {
        protected internal static readonly Sentinel285 Instance = new Sentinel285();
    }
    internal sealed class Sentinel286
    {
        internal static readonly Sentinel286 Instance = new Sentinel286();
    }
    internal sealed class Sentinel287
    {
        protected internal static readonly Sentinel287 Instance = new Sentinel287();
    }
    internal sealed class Sentinel288
    {
        protected internal static readonly Sentinel288 Instance = new Sentinel288();
    }
    internal sealed class Sentinel289
    {
        protected internal static readonly Sentinel289 Instance = new Sentinel289();
    }
    internal sealed class Sentinel290
    {
        protected internal static readonly Sentinel290 Instance = new Sentinel290();
    }
    internal sealed class Sentinel291
    {
        internal static readonly Sentinel291 Instance = new Sentinel291();
    }
    internal sealed class Sentinel292
    {
        internal static readonly Sentinel292 Instance = new Sentinel292();
    }
    internal sealed class Sentinel293
    {
        protected internal static readonly Sentinel293 Instance = new Sentinel293();
    }
    internal sealed class Sentinel294
    {
        internal static readonly Sentinel294 Instance = new Sentinel294();
        /// <summary>
        /// Alternate in Sentinel294 is created in the same type initializer as Instance and right
        /// after it. If that initializer ever threw, later reads of either field would raise
        /// TypeInitializationException rather than return null.
        /// </summary>
        protected internal static readonly Sentinel294 Alternate = new Sentinel294();
    }
    internal sealed class Sentinel295
    {
        internal static readonly Sentinel295 Instance = new Sentinel295();
    }
    internal sealed class Sentinel296
    {
        internal static readonly Sentinel296 Instance = new Sentinel296();
        /// <summary>
        /// The Sentinel296 objects print, hash and compare only by identity. For two references x
        /// and y read from Instance and Alternate, x == y is false, and each field compared with
        /// itself is true.
        /// </summary>
        protected internal static readonly Sentinel296 Alternate = new Sentinel296();
    }
    internal sealed class Sentinel297
    {
        protected internal static readonly Sentinel297 Instance = new Sentinel297();
    }
    internal sealed class Sentinel298
    {
        protected internal static readonly Sentinel298 Instance = new Sentinel298();
    }
    internal sealed class Sentinel299
    {
        protected internal static readonly Sentinel299 Instance = new Sentinel299();
    }
    internal sealed class Sentinel300
    {
        protected internal static readonly Sentinel300 Instance = new Sentinel300();
    }
    internal sealed class Sentinel301
    {
        protected internal static readonly Sentinel301 Instance = new Sentinel301();
    }
    internal sealed class Sentinel302
    {
        protected internal static readonly Sentinel302 Instance = new Sentinel302();
    }
    internal sealed class Sentinel303
    {
        protected internal static readonly Sentinel303 Instance = new Sentinel303();
    }
    internal sealed class Sentinel304
    {
        internal static readonly Sentinel304 Instance = new Sentinel304();
    }
    internal sealed class Sentinel305
    {
        protected internal static readonly Sentinel305 Instance = new Sentinel305();
    }
    internal sealed class Sentinel306
    {
        internal static readonly Sentinel306 Instance = new Sentinel306();
    }
    internal sealed class Sentinel307
    {
        protected internal static readonly Sentinel307 Instance = new Sentinel307();
    }
    internal sealed class Sentinel308
    {
        protected internal static readonly Sentinel308 Instance = new Sentinel308();
        /// <summary>
        /// Sentinel308 pairs a protected internal Instance with an internal Alternate. The pair is
        /// fixed when the type initializer runs, and no member of the class can replace either
        /// object afterwards.
        /// </summary>
        internal static readonly Sentinel308 Alternate = new Sentinel308();
    }
    internal sealed class Sentinel309
    {
        internal static readonly Sentinel309 Instance = new Sentinel309();
    }
    internal sealed class Sentinel310
    {
        protected internal static readonly Sentinel310 Instance = new Sentinel310();
    }
    internal sealed class Sentinel311
    {
        internal static readonly Sentinel311 Instance = new Sentinel311();
        /// <summary>
        /// Checking obj is Sentinel311 first and then comparing against Alternate is the order that
        /// tells all cases apart: null, another type, Instance, Alternate, and any other
        /// Sentinel311 made through the implicit constructor.
        /// </summary>
        protected internal static readonly Sentinel311 Alternate = new Sentinel311();
    }
    internal sealed class Sentinel312
    {
        protected internal static readonly Sentinel312 Instance = new Sentinel312();
    }
    internal sealed class Sentinel313
    {
        internal static readonly Sentinel313 Instance = new Sentinel313();
    }
    internal sealed class Sentinel314
    {
        protected internal static readonly Sentinel314 Instance = new Sentinel314();
    }
    internal sealed class Sentinel315
    {
        protected internal static readonly Sentinel315 Instance = new Sentinel315();
    }
    internal sealed class Sentinel316
    {
        internal static readonly Sentinel316 Instance = new Sentinel316();
    }
    internal sealed class Sentinel317
    {
        protected internal static readonly Sentinel317 Instance = new Sentinel317();
    }
    internal sealed class Sentinel318
    {
        protected internal static readonly Sentinel318 Instance = new Sentinel318();
        /// <summary>
        /// Both Sentinel318 fields point at objects with no per-object data, so storing them costs
        /// one reference per field. Whatever meaning they carry comes from which field a caller
        /// compares against.
        /// </summary>
        internal static readonly Sentinel318 Alternate = new Sentinel318();
    }
    internal sealed class Sentinel319
    {
        internal static readonly Sentinel319 Instance = new Sentinel319();
    }
    internal sealed class Sentinel320
    {
        protected internal static readonly Sentinel320 Instance = new Sentinel320();
    }
    internal sealed class Sentinel321
    {
        protected internal static readonly Sentinel321 Instance = new Sentinel321();
    }
    internal sealed class Sentinel322
    {
        protected internal static readonly Sentinel322 Instance = new Sentinel322();
    }
    internal sealed class Sentinel323
    {
        internal static readonly Sentinel323 Instance = new Sentinel323();
    }
    internal sealed class Sentinel324
    {
        internal static readonly Sentinel324 Instance = new Sentinel324();
    }
    internal sealed class Sentinel325
    {
        internal static readonly Sentinel325 Instance = new Sentinel325();
    }
    internal sealed class Sentinel326
    {
        internal static readonly Sentinel326 Instance = new Sentinel326();
    }
    internal sealed class Sentinel327
    {
        protected internal static readonly Sentinel327 Instance = new Sentinel327();
    }
    internal sealed class Sentinel328
    {
        protected internal static readonly Sentinel328 Instance = new Sentinel328();
    }
    internal sealed class Sentinel329
    {
        protected internal static readonly Sentinel329 Instance = new Sentinel329();
    }
    internal sealed class Sentinel330
    {
        protected internal static readonly Sentinel330 Instance = new Sentinel330();
    }
    internal sealed class Sentinel331
    {
        protected internal static readonly Sentinel331 Instance = new Sentinel331();
    }
    internal sealed class Sentinel332
    {
        internal static readonly Sentinel332 Instance = new Sentinel332();
    }
    internal sealed class Sentinel333
    {
        protected internal static readonly Sentinel333 Instance = new Sentinel333();
    }
    internal sealed class Sentinel334
    {
        protected internal static readonly Sentinel334 Instance = new Sentinel334();
    }
    internal sealed class Sentinel335
    {
        protected internal static readonly Sentinel335 Instance = new Sentinel335();
        /// <summary>
        /// Sentinel335 declares Instance as protected internal and Alternate as internal. Static
        /// object.Equals between the two returns false, so collections keyed by these objects keep
        /// them apart.
        /// </summary>
        internal static readonly Sentinel335 Alternate = new Sentinel335();
    }
    internal sealed class Sentinel336
    {
        protected internal static readonly Sentinel336 Instance = new Sentinel336();
    }
    internal sealed class Sentinel337
    {
        internal static readonly Sentinel337 Instance = new Sentinel337();
    }
    internal sealed class Sentinel338
    {
        protected internal static readonly Sentinel338 Instance = new Sentinel338();
    }
    internal sealed class Sentinel339
    {
        protected internal static readonly Sentinel339 Instance = new Sentinel339();
    }
    internal sealed class Sentinel340
    {
        protected internal static readonly Sentinel340 Instance = new Sentinel340();
    }
    internal sealed class Sentinel341
    {
        protected internal static readonly Sentinel341 Instance = new Sentinel341();
    }
    internal sealed class Sentinel342
    {
        protected internal static readonly Sentinel342 Instance = new Sentinel342();
    }
    internal sealed class Sentinel343
    {
        internal static readonly Sentinel343 Instance = new Sentinel343();
    }
    internal sealed class Sentinel344
    {
        internal static readonly Sentinel344 Instance = new Sentinel344();
    }
    internal sealed class Sentinel345
    {
        protected internal static readonly Sentinel345 Instance = new Sentinel345();
    }
    internal sealed class Sentinel346
    {
        internal static readonly Sentinel346 Instance = new Sentinel346();
    }
    internal sealed class Sentinel347
    {
        protected internal static readonly Sentinel347 Instance = new Sentinel347();
    }
    internal sealed class Sentinel348
    {
        internal static readonly Sentinel348 Instance = new Sentinel348();
    }
    internal sealed class Sentinel349
    {
        internal static readonly Sentinel349 Instance = new Sentinel349();
    }
    internal sealed class Sentinel350
    {
        /// <summary>
        /// Sentinel350 has no static constructor, so its Instance may be created earlier than the
        /// first read of the field. The runtime only guarantees that the field is set before code
        /// reads it.
        /// </summary>
        protected internal static readonly Sentinel350 Instance = new Sentinel350();
    }
    internal sealed class Sentinel351
    {
        protected internal static readonly Sentinel351 Instance = new Sentinel351();
    }
    internal sealed class Sentinel352
    {
        protected internal static readonly Sentinel352 Instance = new Sentinel352();
    }
    internal sealed class Sentinel353
    {
        internal static readonly Sentinel353 Instance = new Sentinel353();
    }
    internal sealed class Sentinel354
    {
        protected internal static readonly Sentinel354 Instance = new Sentinel354();
    }
    internal sealed class Sentinel355
    {
        internal static readonly Sentinel355 Instance = new Sentinel355();
    }
    internal sealed class Sentinel356
    {
        protected internal static readonly Sentinel356 Instance = new Sentinel356();
    }
    internal sealed class Sentinel357
    {
        internal static readonly Sentinel357 Instance = new Sentinel357();
    }
    internal sealed class Sentinel358
    {
        protected internal static readonly Sentinel358 Instance = new Sentinel358();
    }
    internal sealed class Sentinel359
    {
        internal static readonly Sentinel359 Instance = new Sentinel359();
    }
    internal sealed class Sentinel360
    {
        protected internal static readonly Sentinel360 Instance = new Sentinel360();
    }
    internal sealed class Sentinel361
    {
        internal static readonly Sentinel361 Instance = new Sentinel361();
    }
    internal sealed class Sentinel362
    {
        internal static readonly Sentinel362 Instance = new Sentinel362();
        /// <summary>
        /// Sentinel362.Alternate is readable anywhere in this assembly, like Instance. Code that
        /// holds only an object reference can tell which of the two it has by comparing with ==,
        /// because the class declares no operator that would change what == means.
        /// </summary>
        protected internal static readonly Sentinel362 Alternate = new Sentinel362();
    }
    internal sealed class Sentinel363
    {
        protected internal static readonly Sentinel363 Instance = new Sentinel363();
    }
    internal sealed class Sentinel364
    {
        protected internal static readonly Sentinel364 Instance = new Sentinel364();
    }
    internal sealed class Sentinel365
    {
        internal static readonly Sentinel365 Instance = new Sentinel365();
    }
    internal sealed class Sentinel366
    {
        internal static readonly Sentinel366 Instance = new Sentinel366();
        /// <summary>
        /// In Sentinel366 the two initializers each call the implicit parameterless constructor,
        /// which does nothing beyond the base object constructor. Creating the pair therefore has
        /// no side effects outside the class.
        /// </summary>
        protected internal static readonly Sentinel366 Alternate = new Sentinel366();
    }
    internal sealed class Sentinel367
    {
        protected internal static readonly Sentinel367 Instance = new Sentinel367();
    }
    internal sealed class Sentinel368
    {
        protected internal static readonly Sentinel368 Instance = new Sentinel368();
    }
    internal sealed class Sentinel369
    {
        internal static readonly Sentinel369 Instance = new Sentinel369();
    }
    internal sealed class Sentinel370
    {
        internal static readonly Sentinel370 Instance = new Sentinel370();
    }
    internal sealed class Sentinel371
    {
        protected internal static readonly Sentinel371 Instance = new Sentinel371();
    }
    internal sealed class Sentinel372
    {
        internal static readonly Sentinel372 Instance = new Sentinel372();
    }
    internal sealed class Sentinel373
    {
        protected internal static readonly Sentinel373 Instance = new Sentinel373();
    }
    internal sealed class Sentinel374
    {
        protected internal static readonly Sentinel374 Instance = new Sentinel374();
        /// <summary>
        /// Sentinel374 follows the protected internal then internal order. Code that switches on
        /// the type of an object reaches the same branch for either field and then needs a
        /// reference comparison to go further.
        /// </summary>
        internal static readonly Sentinel374 Alternate = new Sentinel374();
    }
    internal sealed class Sentinel375
    {
        protected internal static readonly Sentinel375 Instance = new Sentinel375();
    }
    internal sealed class Sentinel376
    {
        protected internal static readonly Sentinel376 Instance = new Sentinel376();
    }
    internal sealed class Sentinel377
    {
        internal static readonly Sentinel377 Instance = new Sentinel377();
    }
    internal sealed class Sentinel378
    {
        protected internal static readonly Sentinel378 Instance = new Sentinel378();
    }
    internal sealed class Sentinel379
    {
        protected internal static readonly Sentinel379 Instance = new Sentinel379();
    }
    internal sealed class Sentinel380
    {
        internal static readonly Sentinel380 Instance = new Sentinel380();
    }
    internal sealed class Sentinel381
    {
        protected internal static readonly Sentinel381 Instance = new Sentinel381();
    }
    internal sealed class Sentinel382
    {
        internal static readonly Sentinel382 Instance = new Sentinel382();
    }
    internal sealed class Sentinel383
    {
        internal static readonly Sentinel383 Instance = new Sentinel383();
    }
    internal sealed class Sentinel384
    {
        protected internal static readonly Sentinel384 Instance = new Sentinel384();
    }
    internal sealed class Sentinel385
    {
        protected internal static readonly Sentinel385 Instance = new Sentinel385();
    }
    internal sealed class Sentinel386
    {
        protected internal static readonly Sentinel386 Instance = new Sentinel386();
    }
    internal sealed class Sentinel387
    {
        internal static readonly Sentinel387 Instance = new Sentinel387();
    }
    internal sealed class Sentinel388
    {
        protected internal static readonly Sentinel388 Instance = new Sentinel388();
    }
    internal sealed class Sentinel389
    {
        protected internal static readonly Sentinel389 Instance = new Sentinel389();
    }
    internal sealed class Sentinel390
    {
        protected internal static readonly Sentinel390 Instance = new Sentinel390();
        /// <summary>
        /// Sentinel390's Alternate is internal. Like every Alternate in this namespace, it is a
        /// second object of the same sealed type, so anything written to hold a Sentinel390 accepts
        /// both without conversion.
        /// </summary>
        internal static readonly Sentinel390 Alternate = new Sentinel390();
    }
    internal sealed class Sentinel391
    {
        internal static readonly Sentinel391 Instance = new Sentinel391();
    }
    internal sealed class Sentinel392
    {
        protected internal static readonly Sentinel392 Instance = new Sentinel392();
    }
    internal sealed class Sentinel393
    {
        protected internal static readonly Sentinel393 Instance = new Sentinel393();
    }
    internal sealed class Sentinel394
    {
        protected internal static readonly Sentinel394 Instance = new Sentinel394();
    }
    internal sealed class Sentinel395
    {
        protected internal static readonly Sentinel395 Instance = new Sentinel395();
    }
    internal sealed class Sentinel396
    {
        /// <summary>
        /// Sentinel396 carries no state, so a given object gives the same answers from GetHashCode,
        /// ToString and GetType for as long as it lives.
        /// </summary>
        internal static readonly Sentinel396 Instance = new Sentinel396();
    }
    internal sealed class Sentinel397
    {
        internal static readonly Sentinel397 Instance = new Sentinel397();
    }
    internal sealed class Sentinel398
    {
        internal static readonly Sentinel398 Instance = new Sentinel398();
    }
    internal sealed class Sentinel399
    {
        internal static readonly Sentinel399 Instance = new Sentinel399();
    }
    internal sealed class Sentinel400
    {
        protected internal static readonly Sentinel400 Instance = new Sentinel400();
    }
    internal sealed class Sentinel401
    {
        protected internal static readonly Sentinel401 Instance = new Sentinel401();
    }
    internal sealed class Sentinel402
    {
        protected internal static readonly Sentinel402 Instance = new Sentinel402();
    }
    internal sealed class Sentinel403
    {
        protected internal static readonly Sentinel403 Instance = new Sentinel403();
    }
    internal sealed class Sentinel404
    {
        /// <summary>
        /// Sentinel404.Instance is internal, so it is visible only inside this assembly, like the
        /// other marker objects. Reading it runs the class's type initializer if that has not
        /// happened yet, and every later read returns the same reference.
        /// </summary>
        internal static readonly Sentinel404 Instance = new Sentinel404();
    }
}
