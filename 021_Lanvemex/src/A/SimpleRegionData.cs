/*
 * A region with no data beyond the base class. It adds version handling around the base attributes
 * in Save and Load and builds its clone on the state that WPB.J returns.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex;

namespace A;

internal sealed class SimpleRegionData : RegionDataBase, ISimpleRegionData, IRegionDataBase, IDataContractRef, IDataContract, ILanvemexCloneable<IRegionDataBase>
{
	private enum SimpleRegionElement
	{
		v
	}

	public SimpleRegionData(StateDataBase linkedState)
		: base(linkedState)
	{
	}

	/// <summary>
	/// Constructs the clone from WPB.J's state alone, so its fields start from the base class's
	/// initial values.
	/// </summary>
	public override IRegionDataBase LanvemexClone()
	{
		return new SimpleRegionData((StateDataBase)WPB.J(this));
	}

	protected override void OnPropertyChanged(RegionDataBaseProperties p)
	{
	}

	/// <summary>
	/// Goes through BCB.J, and the cast throws if the result is not an ISimpleRegionData.
	/// </summary>
	ISimpleRegionData ISimpleRegionData.LanvemexClone()
	{
		return (ISimpleRegionData)BCB.J(this);
	}

	/// <summary>
	/// A version that is neither the skip constant nor the supported one is still written to
	/// targetNode before the throw.
	/// </summary>
	public override XElement Save(IStorageSchema schema, XElement targetNode)
	{
		int num = ZZQ.J(schema, (UOV)CUJ.J(407836));
		if (num != CUJ.J(407840))
		{
			EIA.J(targetNode, (SimpleRegionElement)CUJ.J(407844), num);
			if (num == CUJ.J(407848))
			{
				SaveAttributes(targetNode, num);
			}
			else
			{
				throw CZQ.J(OVY.J(HUY.J(LWY.WH(this)), HUJ.J(70800), num));
			}
			return targetNode;
		}
		return null;
	}

	public override bool Load(XElement node)
	{
		int? num = EIA.J(node, (SimpleRegionElement)CUJ.J(407852));
		if (!NMY.J(ref num))
		{
			return CUJ.J(407860) != 0;
		}
		if (CKY.J(ref num) == CUJ.J(407856))
		{
			// Visits every attribute. A name parsing as a SimpleRegionElement other than v gets a
			// warning, and v itself is passed over. Every other name goes to LoadAttribute, and
			// the first one it rejects gets a warning and ends the loop.
			IEnumerator<XAttribute> enumerator = XVY.J(NVY.J(node));
			try
			{
				while (enumerator.MoveNext())
				{
					XAttribute current = enumerator.Current;
					if (Enum.TryParse<SimpleRegionElement>(XCY.J(RVY.J(current)), CUJ.J(407864) != 0, out var element))
					{
						if (element != SimpleRegionElement.v)
						{
							EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(current)), (WarningType)CUJ.J(407868));
						}
					}
					else if (!LoadAttribute(current, XMY.J(ref num)))
					{
						EZQ.J(XCY.J(NCY.J(node)), XCY.J(RVY.J(current)), (WarningType)CUJ.J(407872));
						break;
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					QUJ.J(enumerator);
				}
			}
		}
		else
		{
			// An unsupported version reports an error and loads no attributes.
			TCY.J(XCY.J(NCY.J(node)), HUJ.J(305), (ErrorType)CUJ.J(407876), CUJ.J(407880) != 0);
		}
		return CUJ.J(407884) != 0;
	}
}
