/*
 * Builds an iTextSharp table of provisional material (engineering equipment) unit prices for one
 * unit project read from XML. Work copies each Clzg/ClzgMx node into a "Detail" DataTable whose
 * columns follow col报表_字段, appends a 合计 totals row, sets static TableHeader fields, and hands the
 * DataSet to Generate. Generate emits a two-row repeating header and then one cell per field for
 * each row. It reads col报表_字段, col报表_列宽 and col报表_水平对齐 by the same index, so the three arrays must
 * stay equal in length and order.
 */
using System;
using System.Data;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;


namespace PrileRia.Pdf {
	/// <summary>材料（工程设备）暂估单价表
	/// 
	/// </summary>
	class MaterialPriceTableBuilder {
		/// <summary>
		/// 报表字段
		/// </summary>
		private string[] col报表_字段 = new string[]{
														"XH",
														"BM",
														"MC",
														"DW",
														"SL",
														"DJ",
														"HJ",
														"BZ"
													};

		/// <summary>
		/// 报表列宽
		/// </summary>
		private float[] col报表_列宽 = new float[]{
													   50,
													   180,
													   500,
													   60,
													   100,
													   90,
													   110,
													   80
												   };

		/// <summary>
		///  报表表头显示设置
		///     <para>1: 居中,  2: 靠右</para>
		/// </summary>
		private int[] col报表_水平对齐 = new int[]{
													  PdfPCell.ALIGN_CENTER,
													  PdfPCell.ALIGN_CENTER,
													  PdfPCell.ALIGN_LEFT,
													  PdfPCell.ALIGN_CENTER,
													  PdfPCell.ALIGN_RIGHT,
													  PdfPCell.ALIGN_RIGHT,
													  PdfPCell.ALIGN_RIGHT,
													  PdfPCell.ALIGN_LEFT
												  };

		/// <summary>
		/// 生成PDF对象
		/// </summary>
		/// <param name="pdfCreater"></param>
		public PdfPTable Work( Pdf.TextSharp.PDFCreater pdfCreater, XmlNode xnJingJiBiao, XmlNode xn单位工程 )
		{
			string str当前单位工程名称 = string.Empty;
			string strd项目名称 = string.Empty;

			string strJSJNameCode = xnJingJiBiao.Attributes["Xmmc"].Value;
			str当前单位工程名称 = xn单位工程.Attributes["Dwgcmc"].Value;

			#region 生成标头文字及字段

			//---------------------- dataset Start -----------------
			DataSet dsSource = new DataSet();
			DataTable dt = new DataTable( "Detail" );
			string[] strs字段名称 = this.col报表_字段;
			foreach ( string column名称 in strs字段名称 )
			{
				dt.Columns.Add( column名称 );
			}

			dsSource.Tables.Add( dt );

			decimal num汇总 = 0, num金额 = 0;
				
			// With no Clzg/ClzgMx nodes, the table holds only the totals row, with quantity "0"
			// and the amount formatted from zero.
			XmlNodeList xnl材料 = xn单位工程.SelectNodes( "Clzg/ClzgMx" );
			DataRow dr;
			if ( xnl材料 != null && xnl材料.Count > 0 )
			{
				foreach ( XmlNode xn in xnl材料 )
				{
					dr = dt.NewRow();
					// Every listed attribute must exist on each node; a missing one makes the
					// indexer return null, and .Value then throws.
					dr[ "XH" ] = xn.Attributes[ "Xh" ].Value;
					dr[ "BM" ] = xn.Attributes[ "Clbh" ].Value;
					dr[ "MC" ] = xn.Attributes[ "Mc" ].Value + " " + xn.Attributes[ "Ggxh" ].Value;
					dr[ "DW" ] = xn.Attributes[ "Dw" ].Value;
					// An empty unit price is stored as "0"; otherwise TableHeader.formateMoney
					// supplies the displayed text.
					dr[ "DJ" ] = string.IsNullOrEmpty( xn.Attributes[ "Dj" ].Value ) ? "0" : TableHeader.formateMoney( xn.Attributes[ "Dj" ].Value );
					dr[ "SL" ] = xn.Attributes[ "Sl" ].Value;
					dr[ "HJ" ] = string.IsNullOrEmpty( xn.Attributes[ "Hj" ].Value ) ? "0" : TableHeader.formateMoney( xn.Attributes[ "Hj" ].Value );
					dr[ "BZ" ] = xn.Attributes[ "Bz" ].Value;
					dt.Rows.Add( dr );

					// Totals are read back from the row just added, so HJ sums the formatted
					// string, not the raw attribute. For example, SL values "2" and "3.5" give
					// num汇总 5.5.
					num汇总 += string.IsNullOrEmpty( dr[ "SL" ].ToString() ) ? 0 : Convert.ToDecimal( dr[ "SL" ] );
					num金额 += string.IsNullOrEmpty( dr[ "HJ" ].ToString() ) ? 0 : Convert.ToDecimal( dr[ "HJ" ] );
				}
			}

			// Only XH, SL and HJ are filled here; the other fields stay DBNull and print as empty
			// text in Generate.
			dr = dt.NewRow();
			dr[ "XH" ] = "合计";
			dr[ "SL" ] = num汇总.ToString();
			dr[ "HJ" ] = TableHeader.formateMoney( num金额 );
			dt.Rows.Add( dr );



			#endregion

			//列名设置
			TableHeader.当前报表名称 = "材料（工程设备）暂估单价表";
			// These static TableHeader values are shared state and are set here, before the table
			// is built.
			TableHeader.当前单位工程名称 = str当前单位工程名称;
			TableHeader.标段编号 = xnJingJiBiao.Attributes[ "BiaoDuanNO" ].Value;

			//需要打印部分
			return this.Generate( dsSource );
		}


		/// <summary>
		/// 生成表头
		/// </summary>
		/// <param name="ds数据源"></param>
		private PdfPTable Generate( DataSet ds数据源 )
		{
			// 创建表格
			PdfPTable table = new PdfPTable( this.col报表_列宽.Length );
			table.SpacingBefore = 3f;
			table.SpacingAfter = 3f;
			table.WidthPercentage = 98f;
			// SplitLate false splits a row on the page where it starts, and SplitRows true lets a
			// tall row break across pages.
			table.SplitLate = false;
			table.SplitRows = true;
			// Widths are proportional because WidthPercentage is set and the width is not locked.
			// The name column gets 500 of 1170 units, about 43% of the 98% page width.
			table.SetTotalWidth( this.col报表_列宽 );

			// 生成列头
			Font font = ITextPdfHelper.GetFont( 10.5f );
			// The first five headers and 备注 span both header rows. 暂估（元） spans columns 6–7, so the
			// second header row holds only 单价 and 合价.
			table.AddCell( new PdfPCell( new Paragraph( "序号", font ) ) { HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 2 } );
			table.AddCell( new PdfPCell( new Paragraph( "材料编码", font ) ) { HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 2 } );
			table.AddCell( new PdfPCell( new Paragraph( "材料（工程设备）名称、规格、型号", font ) ) { HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 2 } );
			table.AddCell( new PdfPCell( new Paragraph( "计量\n单位", font ) ) { HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 2 } );
			table.AddCell( new PdfPCell( new Paragraph( "数量", font ) ) { HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 2 } );
			table.AddCell( new PdfPCell( new Paragraph( "暂估（元）", font ) ) { HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Colspan = 2, MinimumHeight = 20f } );
			table.AddCell( new PdfPCell( new Paragraph( "备注", font ) ) { HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 2, MinimumHeight = 20f } );
			table.AddCell( new PdfPCell( new Paragraph( "单价（元）", font ) ) { HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, MinimumHeight = 20f } );
			table.AddCell( new PdfPCell( new Paragraph( "合价（元）", font ) ) { HorizontalAlignment = PdfPCell.ALIGN_CENTER, VerticalAlignment = PdfPCell.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, MinimumHeight = 20f } );

			// Both header rows repeat at the top of each page.
			table.HeaderRows = 2;

			// 生成列文本
			font = ITextPdfHelper.GetFont( 10.5f );
			
			DataTable dtSource = ds数据源.Tables[ "Detail" ];
			foreach ( DataRow dr in dtSource.Rows )
			{
				for ( int i = 0; i < this.col报表_字段.Length; i++ )
				{
					PdfPCell pdfCell = new PdfPCell( new Paragraph( dr[ this.col报表_字段[ i ] ].ToString(), font ) );
					pdfCell.HorizontalAlignment = this.col报表_水平对齐[ i ];
					pdfCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
					pdfCell.Padding = 3f;
					pdfCell.MinimumHeight = 20f;
					// Keeps the current fixed leading and adds one times the font size.
					pdfCell.SetLeading( pdfCell.Leading, 1f );
					pdfCell.BorderColor = BaseColor.Gray;

					// A row whose XH is "合计" gets one cell spanning columns XH through DJ, which
					// covers SL too. i += 5 plus the loop increment jumps to HJ, so the row still
					// fills exactly 8 columns.
					if ( i == 0 && dr[ this.col报表_字段[ i ] ].ToString() == "合计" )
					{
						pdfCell.Colspan = 6;
						pdfCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;

						table.AddCell( pdfCell );
						i += 5;
					}
					else
					{
						table.AddCell( pdfCell );
					}
				}
			}

			return table;
		}

	}
}
