/*
 * Builds a fixed set of XML names once, each from XName.Get with only a local name and so in no
 * namespace, and hands them out through read-only static properties. Code that builds or queries
 * LINQ to XML trees can use these shared instances instead of creating names from strings each
 * time. Because XName.Get atomizes names, the same string always yields the same object, so
 * comparing these names with == is a reference check. The set holds long readable names next to
 * short ones of one to three letters, and no state changes after the type initializer has run.
 */
using System.Xml.Linq;
using Lanvemex.Components.Data.IO;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    /// <summary>
    /// All members are static and all fields readonly, so no name can be swapped after the type
    /// initializer has run, and readers need no instance.
    /// </summary>
    internal static class KnittingElementXNames
    {
		/// <summary>
		/// Static initializers run in textual order, but none of these refers to another, so fields
		/// can be added or reordered without changing any value. Each name has an empty namespace:
		/// XName.Get("At") matches an element written as At but not one written as {urn:x}At.
		/// </summary>
		private static readonly XName at = XName.Get("At");
		private static readonly XName author = XName.Get("Author");
		private static readonly XName c = XName.Get("C");
		private static readonly XName created = XName.Get("Created");
		private static readonly XName d = XName.Get("D");
		private static readonly XName description = XName.Get("Description");
		private static readonly XName fabricType = XName.Get("FabricType");
		private static readonly XName fatSubstituteType = XName.Get("FatSubstituteType");
		private static readonly XName fna = XName.Get("Fna");
		private static readonly XName frontNeedleAction = XName.Get("FrontNeedleAction");
		private static readonly XName fst = XName.Get("Fst");
		private static readonly XName ft = XName.Get("Ft");
		private static readonly XName fw = XName.Get("Fw");
		private static readonly XName id = XName.Get("Id");
		private static readonly XName knittingElementType = XName.Get("KnittingElementType");
		private static readonly XName kt = XName.Get("Kt");
		/// <summary>
		/// Dc sits between Kt and KnittingElementSubType in this list; its place has no effect,
		/// because each field is looked up by its property and not by its position.
		/// </summary>
		private static readonly XName dc = XName.Get("Dc");
		private static readonly XName knittingElementSubType = XName.Get("KnittingElementSubType");
		private static readonly XName kst = XName.Get("Kst");
		private static readonly XName lastModified = XName.Get("LastModified");
		private static readonly XName lm = XName.Get("Lm");
		/// <summary>
		/// XName comparison is exact and case-sensitive, so N never matches Name, and Id would not
		/// match an element spelled ID.
		/// </summary>
		private static readonly XName n = XName.Get("N");
		private static readonly XName name = XName.Get("Name");
		private static readonly XName pid = XName.Get("Pid");
		private static readonly XName rearNeedleAction = XName.Get("RearNeedleAction");
		private static readonly XName referenceId = XName.Get("ReferenceId");
		private static readonly XName region = XName.Get("Region");
		private static readonly XName regionId = XName.Get("RegionId");
		private static readonly XName regionColor = XName.Get("RegionColor");
		private static readonly XName regions = XName.Get("Regions");
		private static readonly XName rg = XName.Get("Rg");
		private static readonly XName rgi = XName.Get("Rgi");
		private static readonly XName rgc = XName.Get("Rgc");
		private static readonly XName ri = XName.Get("Ri");
		private static readonly XName rna = XName.Get("Rna");
		private static readonly XName ro = XName.Get("Ro");
		private static readonly XName rs = XName.Get("Rs");
		private static readonly XName si = XName.Get("Si");
		private static readonly XName sourceId = XName.Get("SourceId");
		private static readonly XName technicRowHeight = XName.Get("TechnicRowHeight");
		private static readonly XName th = XName.Get("Th");
		/// <summary>
		/// This is upper-case V; an attribute spelled with a lower-case v, as FatStorageSchema
		/// reads from its resource, would not be found with this name.
		/// </summary>
		private static readonly XName v = XName.Get("V");
		private static readonly XName vb = XName.Get("Vb");
		private static readonly XName vh = XName.Get("Vh");
		private static readonly XName visualRowHeight = XName.Get("VisualRowHeight");
		private static readonly XName w = XName.Get("W");
		private static readonly XName width = XName.Get("Width");
		private static readonly XName xTag = XName.Get("XTag");
		private static readonly XName xt = XName.Get("Xt");
		/// <summary>
		/// Adding a name takes two steps: a field here and a matching property below, or the new
		/// name stays unreachable from outside the class.
		/// </summary>
		private static readonly XName tn = XName.Get("Tn");
		
		/// <summary>
		/// Each property returns its cached field rather than calling XName.Get again, so every
		/// caller gets the same instance and repeated lookups create no new names.
		/// </summary>
		public static XName At { get { return at; } }
		public static XName Author { get { return author; } }
		public static XName C { get { return c; } }
		public static XName Created { get { return created; } }
		public static XName D { get { return d; } }
		public static XName Description { get { return description; } }
		public static XName FabricType { get { return fabricType; } }
		public static XName FatSubstituteType { get { return fatSubstituteType; } }
		public static XName Fna { get { return fna; } }
		public static XName FrontNeedleAction { get { return frontNeedleAction; } }
		public static XName Fst { get { return fst; } }
		public static XName Ft { get { return ft; } }
		public static XName Fw { get { return fw; } }
		public static XName Id { get { return id; } }
		public static XName KnittingElementType { get { return knittingElementType; } }
		public static XName Kt { get { return kt; } }
		public static XName Dc { get { return dc; } }
		public static XName KnittingElementSubType { get { return knittingElementSubType; } }
		public static XName Kst { get { return kst; } }
		public static XName LastModified { get { return lastModified; } }
		public static XName Lm { get { return lm; } }
		public static XName N { get { return n; } }
		public static XName Name { get { return name; } }
		public static XName Pid { get { return pid; } }
		public static XName RearNeedleAction { get { return rearNeedleAction; } }
		public static XName ReferenceId { get { return referenceId; } }
		public static XName Region { get { return region; } }
		public static XName RegionId { get { return regionId; } }
		public static XName RegionColor { get { return regionColor; } }
		public static XName Regions { get { return regions; } }
		public static XName Rg { get { return rg; } }
		public static XName Rgi { get { return rgi; } }
		public static XName Rgc { get { return rgc; } }
		public static XName Ri { get { return ri; } }
		public static XName Rna { get { return rna; } }
		public static XName Ro { get { return ro; } }
		public static XName Rs { get { return rs; } }
		public static XName Si { get { return si; } }
		public static XName SourceId { get { return sourceId; } }
		public static XName TechnicRowHeight { get { return technicRowHeight; } }
		public static XName Th { get { return th; } }
		/// <summary>
		/// Calls such as Attribute(V) or Element(V) find only nodes whose local name is exactly V
		/// with no namespace.
		/// </summary>
		public static XName V { get { return v; } }
		public static XName Vb { get { return vb; } }
		public static XName Vh { get { return vh; } }
		public static XName VisualRowHeight { get { return visualRowHeight; } }
		public static XName W { get { return w; } }
		public static XName Width { get { return width; } }
		public static XName XTag { get { return xTag; } }
		public static XName Xt { get { return xt; } }
		public static XName Tn { get { return tn; } }
    }
}
