/*
 * Holds a comment's text, color, column and row, and writes its text, color and column to an XML
 * element under a schema version. Load handles each field on its own: a rejected stored form keeps
 * the field's current value and reports an error through TCY.J, while the other fields are still
 * read.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;

namespace A;

internal sealed class CommentData : ICommentData, IDataContract
{
	private enum CommentElement
	{
		v,
		n0,
		n1,
		n2
	}

	private string text;

	private DataColor color;

	private ushort column;

	private ushort row;

	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
		}
	}

	public DataColor Color
	{
		get
		{
			return color;
		}
		set
		{
			color = value;
		}
	}

	public ushort Column
	{
		get
		{
			return column;
		}
		set
		{
			column = value;
		}
	}

	public ushort Row
	{
		get
		{
			return row;
		}
		set
		{
			row = value;
		}
	}

	public object Clone()
	{
		CommentData copy = new CommentData();
		copy.text = text;
		copy.color = color;
		copy.column = column;
		return copy;
	}

	/// <summary>
	/// Nothing is written and null is returned when the schema number equals the first constant.
	/// Fields are written only for one specific version, and the color is converted through ACI.J
	/// first.
	/// </summary>
	public XElement Save(IStorageSchema schema, XElement targetNode)
	{
		int num = ZZQ.J(schema, (UOV)CUJ.J(408040));
		if (num != CUJ.J(408044))
		{
			EIA.J(targetNode, (CommentElement)CUJ.J(408048), num);
			if (num == CUJ.J(408052))
			{
				EIA.J(targetNode, (CommentElement)CUJ.J(408056), text);
				EIA.J(targetNode, (CommentElement)CUJ.J(408060), ACI.J(color));
				EIA.J(targetNode, (CommentElement)CUJ.J(408064), column);
			}
			return targetNode;
		}
		return null;
	}

	public bool Load(XElement node)
	{
		ushort result = default(ushort);
		int? num = EIA.J(node, (CommentElement)CUJ.J(408068));
		if (!NMY.J(ref num))
		{
			return CUJ.J(408076) != 0;
		}
		if (CKY.J(ref num) == CUJ.J(408072))
		{
			string value = ECY.J(FCY.J(node, JCY.J(((CommentElement)CUJ.J(408080)).ToString())));
			// Text is accepted only when it is not empty; otherwise the old text stays and an
			// error is reported.
			if (!YHY.J(value))
			{
				text = value;
			}
			else
			{
				TCY.J(XCY.J(NCY.J(node)), HUJ.J(217796), (ErrorType)CUJ.J(408084), CUJ.J(408088) != 0);
			}
			value = ECY.J(FCY.J(node, JCY.J(((CommentElement)CUJ.J(408092)).ToString())));
			// A missing color attribute leaves the color unchanged with no error; only a value
			// that PCI.J throws on is reported.
			if (value != null)
			{
				try
				{
					color = PCI.J(value);
				}
				catch
				{
					TCY.J(XCY.J(NCY.J(node)), HUJ.J(217805), (ErrorType)CUJ.J(408096), CUJ.J(408100) != 0);
				}
			}
			// The column is taken only when ZSS.J turns the attribute text into a ushort;
			// otherwise the old column stays.
			if (ZSS.J(ECY.J(FCY.J(node, JCY.J(((CommentElement)CUJ.J(408104)).ToString()))), ref result))
			{
				column = result;
			}
			else
			{
				TCY.J(XCY.J(NCY.J(node)), HUJ.J(217816), (ErrorType)CUJ.J(408108), CUJ.J(408112) != 0);
			}
		}
		else
		{
			// A version that is present but different reports an error and leaves every field as
			// it was.
			TCY.J(XCY.J(NCY.J(node)), HUJ.J(217829), (ErrorType)CUJ.J(408116), CUJ.J(408120) != 0);
		}
		return CUJ.J(408124) != 0;
	}
}
