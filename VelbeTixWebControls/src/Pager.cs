/*
 * Renders a one-row table of paging controls for a data list in one of two modes chosen by
 * PagerMode. In Net mode, PagerNet works out the page count from RecordCount and PageSize and
 * builds postback LinkButtons. Their click handlers set PageIndex and raise SubPager so the host
 * page can rebind its data. In Url mode, OnLoad reads the "page" request value into PageIndex, and
 * PagerUrl builds HyperLinks whose addresses come from QueryString, using the PageCount, PageStart
 * and PageEnd the host has set. All settings live in ViewState, and Render rebuilds the child
 * controls so the output reflects values changed by event handlers during the request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Text;
using System.Collections;
using VelbeTix.DBUtility;
namespace VelbeTix.Web.Controls
{
	/// <summary>
	/// 分页控件
	/// </summary>
	[DefaultProperty("Text"),ToolboxData("<{0}:Pager runat=\"server\" PagesCss=\"PageOff\" PagesCssOn=\"PageOn\" PagesCssFirst=\"PageFirst\" PagesCssLast=\"PageLast\" PagesCssNext=\"PageNext\" PagesCssPrev=\"PagePrev\"></{0}:Pager>")]
	public class Pager: CompositeControl
	{
		/// <summary>
		/// Key under which SubPager handlers are stored in the control's Events list.
		/// </summary>
		private static readonly object EventSubmitKey = new object();
		/// <summary>
		/// 更新基层分页信息
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!this.DesignMode)
			{
				//如果分页方式为URL传值模式

				if(this.PagerMode == PagerType.Url)
				{
					object oPage=HttpContext.Current.Request["page"];

					if(oPage!=null && oPage.ToString().Trim()!="")
					{
						int _intPage=0;

						if(int.TryParse(oPage.ToString(),out _intPage) && _intPage>0)
						{
							this.PageIndex=_intPage;
						}
						else
						{
							this.PageIndex=1;
						}
					}
					else
					{
						this.PageIndex=1;
					}
				}
			}
		}
		/// <summary>
		/// 翻页事件
		/// </summary>
		public event EventHandler SubPager {
			add {
				Events.AddHandler(EventSubmitKey, value);
			}
			remove {
				Events.RemoveHandler(EventSubmitKey, value);
			}
		}
		/// <summary>
		/// 触发外部回调事件
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSubPager(EventArgs e)
		{
			// The combined delegate is null when no handler has been attached, so raising the
			// event is then a no-op.
			EventHandler handler = (EventHandler)Events[EventSubmitKey];
			if (handler != null)
			 handler(this, e);
		}
		/// <summary>
		/// 分页方式
		/// </summary>
		public enum PagerType
		{
			/// <summary>
			/// Net builds postback LinkButtons; Url builds plain links that carry the target page
			/// in the address.
			/// </summary>
			Net=0,
			Url=1
		}
		
		#region 对外属性方法
		/// <summary>
		/// 分页方式（传值：Net或URL 二选一）
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerPara")]
		public PagerType PagerMode
		{
			get
			{
				Object oPagerMode=this.ViewState["PagerMode"];
				// Net is the mode whenever nothing has been stored.
				PagerType _pagerMode=PagerType.Net;

				if(oPagerMode!=null)
				{
					_pagerMode=(PagerType)oPagerMode;
				}

				return _pagerMode;

			}
			set
			{
				this.ViewState["PagerMode"]=value;
			}
		}
		/// <summary>
		/// 当前页数
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerPara")]
		public int PageIndex
		{
			get
			{
				Object oPageIndex=this.ViewState["PageIndex"];
				// An unset index reads as 1 whatever PageCount is; a stored index is clamped down
				// to PageCount but has no lower bound, so a stored 7 with PageCount 5 reads as 5.
				int _pageIndex=1;

				if(oPageIndex!=null)
				{
				_pageIndex=(int)oPageIndex;

				if(_pageIndex>this.PageCount)
					_pageIndex=this.PageCount;
				}
				return _pageIndex;


			}
			set
			{
				this.ViewState["PageIndex"]=value;
			}
		}
		/// <summary>
		/// 分页数
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerPara")]
		public int PageCount
		{
			get
			{
				Object oPageCount=this.ViewState["PageCount"];

				// Defaults to 1; PagerNet overwrites this on every build, while Url mode uses
				// whatever the host set.
				int _pageCount=1;


				if(oPageCount!=null)
				{
					_pageCount=(int)oPageCount;
				}


				return _pageCount;


			}
			set
			{
				this.ViewState["PageCount"]=value;
			}
		}
		/// <summary>
		/// 分页大小
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerPara")]
		public int PageSize
		{
			get
			{
				Object oPageSize=this.ViewState["PageSize"];

				int _pageSize=1;


				if(oPageSize!=null)
				{
					_pageSize=(int)oPageSize;
				}


				return _pageSize;


			}
			set
			{
				this.ViewState["PageSize"]=value;
			}
		}
		/// <summary>
		/// 记录总数
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerPara")]
		public int RecordCount
		{
			get
			{
				Object oRecordCount=this.ViewState["RecordCount"];

				// An unset record count reads as 1, not 0, so PagerUrl's RecordCount>0 check
				// passes until the host sets it.
				int _recordCount=1;


				if(oRecordCount!=null)
				{
					_recordCount=(int)oRecordCount;
				}


				return _recordCount;


			}
			set
			{
				this.ViewState["RecordCount"]=value;
			}
		}
		/// <summary>
		/// 分页数字块起始值
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerPara")]
		public int PageStart
		{
			get
			{
				Object oPageStart=this.ViewState["PageStart"];

				// PageStart and PageEnd bound the numeric links only in Url mode; PagerNet
				// computes its own window.
				int _pageStart=1;


				if(oPageStart!=null)
				{
					_pageStart=(int)oPageStart;
				}


				return _pageStart;


			}
			set
			{
				this.ViewState["PageStart"]=value;
			}
		}
		/// <summary>
		/// 分页数字块结束值
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerPara")]
		public int PageEnd
		{
			get
			{
				Object oPageEnd=this.ViewState["PageEnd"];

				int _pageEnd=1;


				if(oPageEnd!=null)
				{
					_pageEnd=(int)oPageEnd;
				}


				return _pageEnd;


			}
			set
			{
				this.ViewState["PageEnd"]=value;
			}
		}
		/// <summary>
		/// 是否显示下拉分页
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerPara")]
		public bool  IsShowDropPager
		{
			get
			{
				Object oIsShowDropPager=this.ViewState["IsShowDropPager"];

				// The drop-down list defaults to hidden and the numeric links default to shown;
				// the list is only built by PagerUrl.
				bool _isShowDropPager=false;

				if(oIsShowDropPager!=null)
				{
					_isShowDropPager=(bool)oIsShowDropPager;
				}

				return _isShowDropPager;

			}
			set
			{
				this.ViewState["IsShowDropPager"]=value;
			}
		}
		/// <summary>
		/// 是否显示数字分页
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerPara")]
		public bool IsShowNumericPager
		{
			get
			{
				Object oIsShowNumericPager=this.ViewState["IsShowNumericPager"];

				bool _isShowNumericPager=true;

				if(oIsShowNumericPager!=null)
				{
					_isShowNumericPager=(bool)oIsShowNumericPager;
				}

				return _isShowNumericPager;

			}
			set
			{
				this.ViewState["IsShowNumericPager"]=value;
			}
		}
		

		#region 分页样式


		/// <summary>
		/// 分页CSS样式
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerStyle")]
		public string PagesCss
		{
			get
			{
				Object oPagesCss=this.ViewState["PagesCss"];
				string _pagesCss=string.Empty;

				if(oPagesCss!=null)
				{
					_pagesCss=(string)oPagesCss;
				}
				return _pagesCss;

			}
			set
			{
				this.ViewState["PagesCss"]=value;
			}
		}
		/// <summary>
		/// 当前页CSS样式
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerStyle")]
		public string PagesCssOn
		{
			get
			{
				Object oPagesCssOn=this.ViewState["PagesCssOn"];
				string _pagesCssOn=string.Empty;

				if(oPagesCssOn!=null)
				{
					_pagesCssOn=(string)oPagesCssOn;
				}
				return _pagesCssOn;

			}
			set
			{
				this.ViewState["PagesCssOn"]=value;
			}
		}
		/// <summary>
		/// 首页
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerStyle")]
		public string PagesCssFirst
		{
			get
			{
				Object oPagesCssFirst=this.ViewState["PagesCssFirst"];

				string _pagesCssFirst=string.Empty;

				if(oPagesCssFirst!=null)
				{
					_pagesCssFirst=(string)oPagesCssFirst;
				}
				return _pagesCssFirst;

			}
			set
			{
				this.ViewState["PagesCssFirst"]=value;
			}
		}
		/// <summary>
		/// 上一页
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerStyle")]
		public string PagesCssPrev
		{
			get
			{
				Object oPagesCssPrev=this.ViewState["PagesCssPrev"];

				string _pagesCssPrev=string.Empty;

				if(oPagesCssPrev!=null)
				{
					_pagesCssPrev=(string)oPagesCssPrev;
				}
				return _pagesCssPrev;

			}
			set
			{
				this.ViewState["PagesCssPrev"]=value;
			}
		}
		/// <summary>
		/// 下一页
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerStyle")]
		public string PagesCssNext
		{
			get
			{
				Object oPagesCssNext=this.ViewState["PagesCssNext"];

				string _pagesCssNext=string.Empty;

				if(oPagesCssNext!=null)
				{
					_pagesCssNext=(string)oPagesCssNext;
				}
				return _pagesCssNext;

			}
			set
			{
				this.ViewState["PagesCssNext"]=value;
			}
		}
		/// <summary>
		/// 末页
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerStyle")]
		public string PagesCssLast
		{
			get
			{
				Object oPagesCssLast=this.ViewState["PagesCssLast"];

				string _pagesCssLast=string.Empty;

				if(oPagesCssLast!=null)
				{
					_pagesCssLast=(string)oPagesCssLast;
				}
				return _pagesCssLast;

			}
			set
			{
				this.ViewState["PagesCssLast"]=value;
			}
		}
		/// <summary>
		/// 分页文本格式化
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("PagerStyle")]
		public string PagesText
		{
			get
			{
				Object oPagesText=this.ViewState["PagesText"];

				// Pipe-separated: fields 0 to 3 are the first, previous, next and last labels, and
				// field 4 is a format with {0} page index, {1} page count, {2} page size and {3}
				// record count; a replacement must keep at least five fields because each build
				// indexes field 4.
				string _pagesTextt="首页|上一页|下一页|末页|页次：{0}/{1} 页 {2} 条记录/页  共{3} 条记录";

				if(oPagesText!=null)
				{
					_pagesTextt=(string)oPagesText;
				}
				return _pagesTextt;

			}
			set
			{
				this.ViewState["PagesText"]=value;
			}
		}
		#endregion
		/// <summary>
		/// 搜索的服务条件传值
		/// </summary>
		[DefaultValue(""),Bindable(true),Category("LookFor")]
		public string LookFor
		{
			get
			{
				// URL template used by QueryString: each {key} is replaced by the encoded request
				// value of that lowercased key, and {page} by the target page.
				Object oLookFor=this.ViewState["LookFor"];
				string _LookFor=string.Empty;

				if(oLookFor!=null)
				{
					_LookFor=(string)oLookFor;
				}
				return _LookFor;

			}
			set
			{
				this.ViewState["LookFor"]=value;
			}
		}
		#endregion
		#region 重载子控件

		/// <summary>
		/// Rebuilding here means changes made by click handlers, which run after the children were
		/// first created, show up in the output.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			this.CreateChildControls();
			base.Render(output);
		}

		protected override void CreateChildControls()
		{
			// Clearing controls and child view state first stops a rebuild from adding a second
			// table or restoring stale child values.
			this.Controls.Clear();
			this.ClearChildViewState();
			this.BuildControlHierarchy();
		}

		private void BuildControlHierarchy()
		{
			Table table=new Table();






			table.BorderStyle=BorderStyle.None;
			table.Width=Unit.Parse("100%");
			table.Height=Unit.Parse("30px");

			TableRow row=new TableRow();
			table.Rows.Add(row);


			TableCell cell=new TableCell();

			// The cell stays empty when PagerNet finds one page or none, or when PagerUrl sees no
			// records.
			switch (this.PagerMode)
			{

				case PagerType.Net:
					PagerNet(cell);
					break;
				case PagerType.Url:
					PagerUrl(cell);
					break;
			}
			row.Controls.Add(cell);
			this.Controls.Add(table);
		}

		/// <summary>
		/// URL传值分页
		/// </summary>
		/// <param name="cell"></param>
		private void PagerUrl(TableCell cell)
		{
			// Reads the stored index without the PageCount clamp the property applies; the enable
			// checks use this raw value, while link targets and the highlighted number use the
			// clamped PageIndex.
			int pageIndex = (this.ViewState["PageIndex"] == null) ? 1 : (int)this.ViewState["PageIndex"];
			//首页
			if(RecordCount>0)
			{
				HyperLink FirstHl=new HyperLink();
				FirstHl.ID="First";
				FirstHl.CssClass=(this.PagesCssFirst!="")?this.PagesCssFirst:string.Empty;
				FirstHl.NavigateUrl=QueryString("1");
				FirstHl.Text=this.PagesText.Split('|')[0];
				FirstHl.Enabled=(pageIndex==1)?false:true;
				cell.Controls.Add(FirstHl);
				cell.Controls.Add(new LiteralControl("&nbsp;"));

				//上一页
				HyperLink PrevHl=new HyperLink();
				PrevHl.ID="Prev";
				PrevHl.CssClass=(this.PagesCssPrev!="")?this.PagesCssPrev:string.Empty;
				// On page 1 this target is 0, but the link is disabled in that case.
				PrevHl.NavigateUrl=QueryString(Convert.ToString(this.PageIndex-1));
				PrevHl.Text=this.PagesText.Split('|')[1];
				PrevHl.Enabled=(pageIndex==1)?false:true;
				cell.Controls.Add(PrevHl);
				cell.Controls.Add(new LiteralControl("&nbsp;"));

				//分页数字块
				if(this.IsShowNumericPager)
				{

					// The range is inclusive, so PageStart 3 and PageEnd 7 give five links; with
					// both unset the block is a single link to page 1.
					int psNum=this.PageEnd-this.PageStart+1;
					HyperLink[] psHL =new HyperLink[psNum];

					int k=0;
					for(int psLoop=this.PageStart;psLoop <= this.PageEnd; psLoop++)
					{
						psHL[k] = new HyperLink();

						// The current page gets PagesCssOn plus red font markup; other pages get
						// PagesCss.
						if(psLoop == this.PageIndex)
						{
							if(this.PagesCssOn != "")
								psHL[k].CssClass = this.PagesCssOn;
							psHL[k].Text = "<font color=red>"+psLoop.ToString() + "</font>";
						}
						else
						{
							if(this.PagesCss != "")
								psHL[k].CssClass = this.PagesCss;
							psHL[k].Text = psLoop.ToString();
						}



						psHL[k].ID="P"+psLoop.ToString();
						psHL[k].NavigateUrl=QueryString(Convert.ToString(psLoop));
						cell.Controls.Add(psHL[k]);
						cell.Controls.Add(new LiteralControl("&nbsp;"));
						k++;
					}
				}

				//下一页
				HyperLink NextHl=new HyperLink();
				NextHl.ID="Next";
				NextHl.CssClass=(this.PagesCssNext!="")?this.PagesCssNext:string.Empty;
				// On the last page Next gets no address as well as being disabled.
				if(PageIndex+1 <= this.PageCount)
				{
					NextHl.NavigateUrl=QueryString(Convert.ToString(this.PageIndex+1));
				}
				NextHl.Text=this.PagesText.Split('|')[2];
				NextHl.Enabled=(pageIndex==PageCount)?false:true;
				cell.Controls.Add(NextHl);
				cell.Controls.Add(new LiteralControl("&nbsp;"));

				//末页
				HyperLink LastHl=new HyperLink();
				LastHl.ID="Last";
				LastHl.CssClass=(this.PagesCssLast!="")?this.PagesCssLast:string.Empty;
				LastHl.NavigateUrl=QueryString(PageCount.ToString());
				LastHl.Text=this.PagesText.Split('|')[3];
				LastHl.Enabled=(pageIndex==PageCount)?false:true;
				cell.Controls.Add(LastHl);
				cell.Controls.Add(new LiteralControl("&nbsp;"));

				Label lab=new Label();
				lab.ID="label";
				string format=this.PagesText.Split('|')[4];
				// Fills the summary format from PagesText field 4, e.g. "页次：2/5 页 10 条记录/页  共45
				// 条记录".
				object[] args=new object[4]{PageIndex.ToString(),PageCount.ToString(),PageSize.ToString(),RecordCount.ToString()};
				lab.Text=string.Format(format,args);
				cell.Controls.Add(lab);
				cell.Controls.Add(new LiteralControl("&nbsp;"));

				if(IsShowDropPager)
				{
					cell.Controls.Add(new LiteralControl("&nbsp;转向>>"));
					DropDownList ddlPage=new DropDownList();

					ddlPage.ID="PageList";
					// Selecting a page posts back; change events run after OnLoad, so the value
					// DropPageList_Click stores wins over the "page" request value for that
					// request.
					ddlPage.AutoPostBack=true;
					ddlPage.SelectedIndexChanged+=new EventHandler(this.DropPageList_Click);
					if(this.PageCount >0 && pageIndex!=-1)
					{

						// One entry per page from 1 to PageCount, with the current page
						// preselected.
						for(int i=1;i <= this.PageCount;i ++)
						{
							ListItem ddlItem=new ListItem(i.ToString(),i.ToString());
							ddlPage.Items.Add(ddlItem);
						}
						ddlPage.SelectedValue=this.PageIndex.ToString();
					}
					else
					{
						// Without pages the list shows a single disabled placeholder entry.
						ddlPage.Items.Add("No   Pages");
						ddlPage.Enabled=false;
						ddlPage.SelectedIndex=0;

					}
					cell.Controls.Add(ddlPage);
				}

			}
		}

		/// <summary>
		/// 传值分页
		/// </summary>
		/// <param name="cell"></param>
		private void PagerNet(TableCell cell)
		{

			int rNum=this.RecordCount;	//记录总数
			int pS=this.PageSize;		//分页大小
			int pI=this.PageIndex;		//当前页数
			// Stores the index as clamped by the previous PageCount, so an out-of-range value is
			// not kept.
			this.PageIndex=pI;			//存下列表所取的页(按上次的分页数)
			int bNum=8;					//最大分页数字块长度
			// Reset to 1 first so that the early returns below leave a count of 1 for no records,
			// no page size, or a single page.
			this.PageCount=1;			//一页或无记录时
			if(rNum < 1 || pS < 1 )
				return;
			// Rounds up: 45 records at 10 per page gives 4 whole pages plus a remainder of 5, so 5
			// pages; 10 records gives exactly 1 page and returns with no links.
			int pageT=rNum/pS;			//计算分页数
			if(pageT < 1)
				return ;
			if(rNum % pS>0)
				pageT+=1;	 
			if(pageT<=1)
				return;
			this.PageCount=pageT;
			// Re-read after the new count is stored so the clamp applies to it, e.g. a stored 9
			// with 5 pages becomes 5.
			pI=this.PageIndex;			//按新分页数取当前页


			//首页
			LinkButton FirstLB=new LinkButton();
			FirstLB.ID="First";
			FirstLB.Click+=new System.EventHandler(this.first_Click);
			// At a boundary the button gets the style name with "Off" appended, e.g. PageFirst
			// becomes PageFirstOff.
			FirstLB.CssClass=(pI!=1)?(this.PagesCssFirst):(this.PagesCssFirst+"Off");
			FirstLB.Text=this.PagesText.Split('|')[0];
			cell.Controls.Add(FirstLB);
			cell.Controls.Add(new LiteralControl("&nbsp;"));

			//上一页
			LinkButton PrevLB=new LinkButton();
			PrevLB.ID="Prev";
			PrevLB.Click+=new System.EventHandler(this.prev_Click);
			PrevLB.CssClass=(pI!=1)?(this.PagesCssPrev):(this.PagesCssPrev+"Off");
			PrevLB.Text=this.PagesText.Split('|')[1];
			cell.Controls.Add(PrevLB);
			cell.Controls.Add(new LiteralControl("&nbsp;"));

			//分页数字块
			if(this.IsShowNumericPager)
			{
				//块起始值
				int begin=pI-bNum/2;
				if(pI < bNum)
					begin=1;
				//块结束值
				int end=pI+bNum-(bNum/2+1);
				if(end >= pageT)
					end=pageT;
				// The leading "..." appears exactly when the window no longer starts at 1. For
				// page 10 of 20 the buttons are 6 to 13, with "..." on both sides.
				if(pI >= bNum)
				{
					cell.Controls.Add(new LiteralControl("..."));
				}

				int bNumN=end-begin+1; //块个数

				LinkButton[] numHL=new LinkButton[bNumN];
				int bk=0;
				for(int bnLoop=begin;bnLoop <= end;bnLoop ++)
				{
					numHL[bk] = new LinkButton();

					if(bnLoop == pI)
					{
						if(this.PagesCssOn != "")
							numHL[bk].CssClass = this.PagesCssOn;
						numHL[bk].Text = "<font color=red>"+bnLoop.ToString() + "</font>";
					}
					else
					{
						if(this.PagesCss != "")
							numHL[bk].CssClass = this.PagesCss;
						numHL[bk].Text = bnLoop.ToString();
					}



					numHL[bk].ID="P"+bnLoop.ToString();
					numHL[bk].Click+=new System.EventHandler(this.LinkPageList_Click);
					// The page number travels in CommandArgument and is read back by
					// LinkPageList_Click.
					numHL[bk].CommandArgument=bnLoop.ToString();
					cell.Controls.Add(numHL[bk]);
					cell.Controls.Add(new LiteralControl("&nbsp;"));
					bk++;
				}
				// The trailing "..." appears when more than four pages follow the current one.
				if(pageT-pI > bNum-bNum/2)
				{
					cell.Controls.Add(new LiteralControl("..."));
				}
			}

			//下一页
			LinkButton NextLB=new LinkButton();
			NextLB.ID="Next";
			NextLB.Click+=new System.EventHandler(this.next_Click);
			NextLB.CssClass=(pI!=pageT)?(this.PagesCssNext):(this.PagesCssNext+"Off");
			NextLB.Text=this.PagesText.Split('|')[2];
			cell.Controls.Add(NextLB);
			cell.Controls.Add(new LiteralControl("&nbsp;"));

			//末页
			LinkButton LastLB=new LinkButton();
			LastLB.ID="Last";
			LastLB.Click+=new System.EventHandler(this.last_Click);
			LastLB.Text=this.PagesText.Split('|')[3];
			LastLB.CssClass=(pI!=pageT)?(this.PagesCssLast):(this.PagesCssLast+"Off");
			cell.Controls.Add(LastLB);
			cell.Controls.Add(new LiteralControl("&nbsp;"));

			// Boundary buttons are disabled so that page 1 cannot go back and the last page cannot
			// go forward.
			FirstLB.Enabled=(pI==1)?false:true;
			PrevLB.Enabled=(pI==1)?false:true;
			NextLB.Enabled=(pI==pageT)?false:true;
			LastLB.Enabled=(pI==pageT)?false:true;

			// The summary uses PageIndex and PageCount as just stored above.
			Literal lit=new Literal();
			string format=this.PagesText.Split('|')[4];
			object[] args=new object[4]{PageIndex.ToString(),PageCount.ToString(),PageSize.ToString(),RecordCount.ToString()};
			lit.Text=string.Format(format,args);
			cell.Controls.Add(lit);
			cell.Controls.Add(new LiteralControl("&nbsp;"));
		}


		/// <summary>
		/// Each handler sets PageIndex, then raises SubPager so the host can reload data; Render
		/// then rebuilds the buttons around the new index.
		/// </summary>
		private void first_Click(object sender, EventArgs e)
		{
			this.PageIndex=1;
			this.OnSubPager(EventArgs.Empty);
		}

		private void prev_Click(object sender, EventArgs e)
		{

			// Never goes below 1.
			this.PageIndex=(this.PageIndex-1)<=0?1:this.PageIndex-1;

			this.OnSubPager(EventArgs.Empty);

		}

		private void next_Click(object sender, EventArgs e)
		{
			// No upper bound here; reads of PageIndex clamp it to PageCount, so a stored 6 with 5
			// pages reads as 5.
			this.PageIndex+=1;
			this.OnSubPager(EventArgs.Empty);

		}

		private void last_Click(object sender, EventArgs e)
		{
			this.PageIndex=PageCount;
			this.OnSubPager(EventArgs.Empty);

		}
		private void LinkPageList_Click(object sender, System.EventArgs e)
		{
			// Acts only when the sender's type is exactly LinkButton.
			if(sender.GetType()==typeof(LinkButton))
			{
				LinkButton lb=(LinkButton)sender;
				this.PageIndex=Convert.ToInt32(lb.CommandArgument);
				this.OnSubPager(EventArgs.Empty);
			}

		}
		private void DropPageList_Click(object sender, System.EventArgs e)
		{
			if(sender.GetType()==typeof(DropDownList))
			{
				DropDownList ddl=(DropDownList)sender;
				// A list's Text is its selected value, i.e. the chosen page number.
				this.PageIndex=Convert.ToInt32(ddl.Text.ToString().Trim());
				this.OnSubPager(EventArgs.Empty);
			}

		}

		/// <summary>
		///参数连接
		/// </summary>
		public string QueryString(string Page)
		{
			// Builds the address for a target page from the current query string. With LookFor
			// set, it fills that template. Otherwise it rebuilds the query with the old page value
			// dropped and Page appended.
			StringBuilder sb=new StringBuilder();
			if(!this.DesignMode)
			{

				System.Collections.Specialized.NameValueCollection nv=HttpContext.Current.Request.QueryString;
				Hashtable ht=new Hashtable();

				for(int i=0;i < nv.Count;i ++)
				{
					// Only the first value of each named key is kept; entries without a key are
					// skipped.
					if(nv.GetKey(i)!=null)
					{
						if(!ht.ContainsKey(nv.GetKey(i)))
						{
							ht.Add(nv.GetKey(i),nv.GetValues(i)[0]);

						}
					}
				}

				// E.g. request "?City=A B&page=2", LookFor "list-{city}-{page}.aspx" and Page "3"
				// give "list-A+B-3.aspx"; a placeholder with no matching key is left as written.
				if(this.LookFor !="")
				{
					string lookfor=this.LookFor.ToString();

					foreach(DictionaryEntry de in ht)
					{
						if(de.Key.ToString().ToLower()!="page")
						{
							lookfor=lookfor.Replace("{" + de.Key.ToString().ToLower() + "}",HttpUtility.UrlEncode(de.Value.ToString()));
						}
					}
					// An empty Page leaves {page} in the template unchanged.
					if(Page!="")
					{
						 
						lookfor=lookfor.Replace("{page}",Page);
					}
					return lookfor;
				}
				else
				{

					// Hashtable order is unspecified, so parameters may come out in a different
					// order than in the request.
					foreach(DictionaryEntry de in ht)
					{

						if(de.Key.ToString().ToLower()!="page")
						{
							// Each comma-separated part is encoded separately so the commas stay
							// literal. Because tt always begins with a comma, the trim removes it:
							// "?Type=a,b c&page=2" with Page "5" gives "?Type=a,b+c&Page=5".
							string[] t=de.Value.ToString().Split(',');
							string tt="";
							foreach(string s in t)
							{
								tt +="," + HttpUtility.UrlEncode(s);
							}
							if(tt.Trim()!="")
							{
								tt=tt.TrimStart(',');
							}
							sb.AppendFormat("{0}={1}&",HttpUtility.UrlEncode(de.Key.ToString()),tt);
						}
					}
					// Written as "Page", but the request collections compare keys without regard
					// to case, so OnLoad still reads it as "page".
					sb.Append("Page=" + Page);
					return "?" + sb.ToString();
				}
			}
			// In the designer there is no request, so an empty address is returned.
			return "";
		}




		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			base.RenderContents (writer);
		}
		#endregion
	}
}
