/*
 * Drives one data-entry and lookup screen: it lays out the header fields, custom fields and audit
 * captions, moves values between those controls and a UID08024AE entity, and renders the screen
 * with toolbars and a paged, filterable grid. OnInit must run first, because it sets DbName,
 * creates the shared StreamContext Trans and builds oXForm, oWindow and the grid panel that
 * everything else uses. setValue copies control text into the entity and getValue copies the
 * entity back into the controls. Render then builds the toolbar, writes the view status and stage
 * back into _STATUS_DATA, applies any quick-lookup filter to the grid and writes the window.
 * Request-to-request state travels through _STATUS_DATA, which OnInit reads and Render updates.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

using Ixlelin.UserDefine;
namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Holds the controls and framework helpers of one screen as fields, so the same instances are
    /// configured in OnInit, filled by setValue and getValue, and output in Render.
    /// </summary>
    public class UID08024AV
    {
        /// <summary>
        /// Passed as the source tag to every ZZTrace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID08024AV";
        /// <summary>
        /// Created in OnInit, so it is null before OnInit has run; every header field, custom field
        /// and audit caption is registered on it.
        /// </summary>
        private XForm oXForm;
        /// <summary>
        /// Created in OnInit from DbName and handed to the converter, permission check, tab,
        /// window, lookup, toolbars and grid, so all of them share one context.
        /// </summary>
        private StreamContext Trans;
        /// <summary>
        /// Replaced in OnInit by the panels that dbTab builds, so values placed in this initial
        /// instance or set through ZZPanels before OnInit are discarded.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();
        /// <summary>
        /// Decides in OnInit whether the security and audit captions are added to the form at all.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Key/value status store: OnInit reads event, language and view keys from it, and Render
        /// writes the view status and stage back and hands it to the window.
        /// </summary>
        private XStatus _STATUS_DATA = new XStatus();
        /// <summary>
        /// Its Text is the search value of the quick lookup; Render filters the grid only when both
        /// this and _WebOption.Text are non-empty.
        /// </summary>
        private WebLookup _WebLookup = new WebLookup();
        /// <summary>
        /// Its Text is the chosen lookup column key (or a list of keys); its entries are the
        /// MMRHDTM columns added in OnInit.
        /// </summary>
        private WebOption _WebOption = new WebOption();
        private Window oWindow = new Window();
        private WebBTNS objWebBTNS = new WebBTNS();
        /// <summary>
        /// Paged grid of records, configured in OnInit and filtered and processed in Render.
        /// </summary>
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
        /// <summary>
        /// These captions join the form only when the SECURITY_CODE access check passes, but
        /// getValue sets their Text in every case.
        /// </summary>
        private WebCaption objMMRHDTM_USECURITY_CODE1 = new WebCaption();
        private WebCaption objMMRHDTM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objMMRHDTM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objMMRHDTM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objMMRHDTM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objMMRHDTM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objMMRHDTM_UZADD_DATE = new WebCaption();
        private WebCaption objMMRHDTM_UZADD_USER = new WebCaption();
        private WebCaption objMMRHDTM_UZCHG_DATE = new WebCaption();
        private WebCaption objMMRHDTM_UZCHG_USER = new WebCaption();
        private WebCaption objMMRHDTM_USECURITY_RIGHT = new WebCaption();
        private WebCaption objMMRHDTM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Hidden box that OnInit adds with status HIDDEN and Index 102002.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        private WebCaption objMMRHDTM_XUID_CODE = new WebCaption();
        /// <summary>
        /// Collects each custom-field component built in OnInit, in the order the CDF rows are
        /// returned.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();
        /// <summary>
        /// Render hands this same list instance to the window.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        /// <summary>
        /// Copied into the grid panel's ZZMUKI_EDITION in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        private string _ATVT_CODE = "";
        /// <summary>
        /// OnInit sets it to the same value again before using it as the key for tabs, captions,
        /// permissions and panels.
        /// </summary>
        private string UID_CODE = "UID08024A";
        private string _DbName = "";
        /// <summary>
        /// Backs DATA_STATUS_CODE; the toolbars in Render read the entity's DATA_STATUS_CODE, not
        /// this field.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";
        private string _LOGON_LANG = "";
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";
        /// <summary>
        /// Needs ZZLiveBlock and Trans, which OnInit assigns, before its conversions in setValue
        /// and getValue.
        /// </summary>
        private XConvert _Convert = new XConvert();
        /// <summary>
        /// Replaced by a fresh instance in OnInit; LoadCaption runs there before any caption is
        /// read.
        /// </summary>
        private ZZCaptions _Captions = new ZZCaptions();
        /// <summary>
        /// The record being shown; setValue, getValue and Render all work on whatever instance the
        /// Entity property currently holds.
        /// </summary>
        private UID08024AE _UID08024AEntity = new UID08024AE();
        private WebTextBox objMMRHDTM_MM_NO = new WebTextBox();
        private WebTextBox objMMRHDTM_COMP_CODE = new WebTextBox();
        private WebBrowser objMMRHDTM_COMP_CODEBrw = new WebBrowser();
        private WebTextBox objMMRHDTM_ODTP_STATUS = new WebTextBox();
        private WebTextBox objMMRHDTM_TRANS_CODE = new WebTextBox();
        private WebBrowser objMMRHDTM_TRANS_CODEBrw = new WebBrowser();
        private WebTextBox objMMRHDTM_WH_CODE = new WebTextBox();
        private WebBrowser objMMRHDTM_WH_CODEBrw = new WebBrowser();
        private WebDateBox objMMRHDTM_TRANS_DATE = new WebDateBox();
        private WebTextBox objMMRHDTM_ODTP_CODE = new WebTextBox();
        private WebBrowser objMMRHDTM_ODTP_CODEBrw = new WebBrowser();
        private WebTextBox objMMRHDTM_VEN_CODE = new WebTextBox();
        private WebTextBox objMMRHDTM_REFX_NO = new WebTextBox();
        private WebMemoBox objMMRHDTM_MM_ODTP_RMKS = new WebMemoBox();

        /// <summary>
        /// Copies every header control's text into the entity; TRANS_DATE is the only value
        /// converted to a date, the rest stay strings.
        /// </summary>
        public void setValue()
        {
            _UID08024AEntity.MM_NO = _Convert.ToString(objMMRHDTM_MM_NO.Text);
            // Only while the IsPostBack status reads as an empty string: a non-empty
            // lnk_MMRHDTM_MM_NO request value then replaces the MM_NO text box value; on later
            // requests the text box value is kept.
            if (_STATUS_DATA["IsPostBack"] == "")
            {
                if (ZZGeneral.XRequest("lnk_MMRHDTM_MM_NO") != "")
                {
                    _UID08024AEntity.MM_NO = ZZGeneral.XRequest("lnk_MMRHDTM_MM_NO");
                }
            }
            _UID08024AEntity.COMP_CODE = _Convert.ToString(objMMRHDTM_COMP_CODE.Text);
            _UID08024AEntity.ODTP_STATUS = _Convert.ToString(objMMRHDTM_ODTP_STATUS.Text);
            _UID08024AEntity.TRANS_CODE = _Convert.ToString(objMMRHDTM_TRANS_CODE.Text);
            _UID08024AEntity.WH_CODE = _Convert.ToString(objMMRHDTM_WH_CODE.Text);
            // Goes through _Convert.ToDateTime, so the date box text must be in a form that
            // converter accepts.
            _UID08024AEntity.TRANS_DATE = _Convert.ToDateTime(objMMRHDTM_TRANS_DATE.Text);
            _UID08024AEntity.ODTP_CODE = _Convert.ToString(objMMRHDTM_ODTP_CODE.Text);
            _UID08024AEntity.VEN_CODE = _Convert.ToString(objMMRHDTM_VEN_CODE.Text);
            _UID08024AEntity.REFX_NO = _Convert.ToString(objMMRHDTM_REFX_NO.Text);
            _UID08024AEntity.MM_ODTP_RMKS = _Convert.ToString(objMMRHDTM_MM_ODTP_RMKS.Text);
        }
        /// <summary>
        /// Copies the entity back into the controls, and also stores MM_NO in the panel collection
        /// and fills the audit and security captions.
        /// </summary>
        public void getValue()
        {
            // Stores MM_NO under panel "UID08024A", key "XMM_NO", next to the text box copy.
            objWebPanels["UID08024A", "XMM_NO"] = _Convert.ToString(_UID08024AEntity.MM_NO);
            objMMRHDTM_MM_NO.Text = _Convert.ToString(_UID08024AEntity.MM_NO);
            objMMRHDTM_COMP_CODE.Text = _Convert.ToString(_UID08024AEntity.COMP_CODE);
            objMMRHDTM_ODTP_STATUS.Text = _Convert.ToString(_UID08024AEntity.ODTP_STATUS);
            objMMRHDTM_TRANS_CODE.Text = _Convert.ToString(_UID08024AEntity.TRANS_CODE);
            objMMRHDTM_WH_CODE.Text = _Convert.ToString(_UID08024AEntity.WH_CODE);
            objMMRHDTM_TRANS_DATE.Text = _Convert.ToString(_UID08024AEntity.TRANS_DATE);
            objMMRHDTM_ODTP_CODE.Text = _Convert.ToString(_UID08024AEntity.ODTP_CODE);
            objMMRHDTM_VEN_CODE.Text = _Convert.ToString(_UID08024AEntity.VEN_CODE);
            objMMRHDTM_REFX_NO.Text = _Convert.ToString(_UID08024AEntity.REFX_NO);
            objMMRHDTM_MM_ODTP_RMKS.Text = _Convert.ToString(_UID08024AEntity.MM_ODTP_RMKS);
            // The security and audit values go into the captions directly, without passing through
            // _Convert like the fields above.
            objMMRHDTM_USECURITY_CODE1.Text = _UID08024AEntity.USECURITY_CODE1;
            objMMRHDTM_USECURITY_CODE2.Text = _UID08024AEntity.USECURITY_CODE2;
            objMMRHDTM_USECURITY_CODE3.Text = _UID08024AEntity.USECURITY_CODE3;
            objMMRHDTM_USECURITY_CODE4.Text = _UID08024AEntity.USECURITY_CODE4;
            objMMRHDTM_USECURITY_CODE5.Text = _UID08024AEntity.USECURITY_CODE5;
            objMMRHDTM_USECURITY_CODE6.Text = _UID08024AEntity.USECURITY_CODE6;
            objMMRHDTM_USECURITY_RIGHT.Text = _UID08024AEntity.USECURITY_RIGHT.ToString();
            objMMRHDTM_UZADD_DATE.Text = _UID08024AEntity.UZADD_DATE;
            objMMRHDTM_UZADD_USER.Text = _UID08024AEntity.UZADD_USER;
            objMMRHDTM_UZCHG_DATE.Text = _UID08024AEntity.UZCHG_DATE;
            objMMRHDTM_UZCHG_USER.Text = _UID08024AEntity.UZCHG_USER;
        }

        /// <summary>
        /// Builds the whole screen for one request; the order matters, since DbName comes before
        /// Trans, Trans comes before every helper that takes it, and every part is added before the
        /// window's own OnInit, which runs last.
        /// </summary>
        public void OnInit(System.Web.HttpContext objHttpContext)
        {
            UID_CODE = "UID08024A";
            // Read first because Trans, the live-block lookup, the captions, the form and the grid
            // all use it.
            DbName = ZZGeneral.DbName();

            // Must be initialised from the request context before any of the reads below.
            _STATUS_DATA.OnInit(objHttpContext);
            // Registers the screen code and the query code QID08024A, which the grid panel also
            // uses.
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID08024A";
            // Copies the event, language and view values from the status store into the properties
            // of this class; Render writes the two view values back.
            this.ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            this.ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            this.LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            this.ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            this.ZZEventStage = _STATUS_DATA["ZZEventStage"];
            this.ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            this.ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            this.ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            // From here on, every object given Trans shares this single context.
            Trans = new StreamContext(DbName);

            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);

            // The shared instance is given DbName before it is indexed by ZZLiveBlock, so
            // ZZLiveBlock must already have been read from the status store.
            XLiveManagement objXLiveManagement = XLiveManagement.getInstance();
            objXLiveManagement.DbName = this.DbName;
            // The logon id read here is the one the SECURITY_CODE access check uses further down.
            ZZLOGON_ID = objXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");

            // A language in the status store wins; only an empty one falls back to the live
            // block's LOGON_LANG.
            if (this.LOGON_LANG == "")
            {
                this.LOGON_LANG = objXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
            }

            // The converter needs these before any ToString or ToDateTime call in getValue or
            // setValue.
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = this.Trans;

            _Captions = new ZZCaptions();
            _Captions.DbName = this.DbName;

            _DocsPermission.Trans = Trans;

            // Builds the panel set for UID_CODE through Trans; its Panels replace objWebPanels.
            dbTab oTab = new dbTab();
            oTab.UID_CODE = UID_CODE;
            oTab.Trans = Trans;
            oTab.Create();

            objWebPanels = oTab.Panels;

            oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = this.ZZLiveBlock;
            oWindow.LOGON_LANG = this.LOGON_LANG;

            #region Setting Lookup..........

            // Reads the ZZLOOKUP_ANY_COLUMN setting, using "YES" as the default argument.
            ZZSetting oSetting = new ZZSetting();
            oSetting.Trans = this.Trans;
            _Captions.LoadCaption();

            _WebOption.Name = "Txt_Quick_Field";
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            bool blnZZLOOKUP_ANY_COLUMN = oSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            // When true, an any-column entry is added first and the option's STATUS_CODE and
            // VIEW_STAGEU_CODE become HIDDEN; when false, STATUS_CODE stays VIEW and no such entry
            // exists.
            if (blnZZLOOKUP_ANY_COLUMN == true)
            {

                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
            // Each entry key is a table.column name that Render passes to the grid filter;
            // TRANS_DATE is the one header field left out.
            _WebOption.Add("MMRHDTM.MM_NO", _Captions.Caption(UID_CODE, "lbl_MM_NO"));
            _WebOption.Add("MMRHDTM.COMP_CODE", _Captions.Caption(UID_CODE, "lbl_COMP_CODE"));
            _WebOption.Add("MMRHDTM.ODTP_STATUS", _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS"));
            _WebOption.Add("MMRHDTM.TRANS_CODE", _Captions.Caption(UID_CODE, "lbl_TRANS_CODE"));
            _WebOption.Add("MMRHDTM.WH_CODE", _Captions.Caption(UID_CODE, "lbl_WH_CODE"));
            _WebOption.Add("MMRHDTM.ODTP_CODE", _Captions.Caption(UID_CODE, "lbl_ODTP_CODE"));
            _WebOption.Add("MMRHDTM.VEN_CODE", _Captions.Caption(UID_CODE, "lbl_VEN_CODE"));
            _WebOption.Add("MMRHDTM.REFX_NO", _Captions.Caption(UID_CODE, "lbl_REFX_NO"));
            _WebOption.Add("MMRHDTM.MM_ODTP_RMKS", _Captions.Caption(UID_CODE, "lbl_MM_ODTP_RMKS"));

            // The lookup runs against query code QDD08024A and gets the option list as its column
            // chooser.
            _WebLookup.UGET_CODE = "QDD08024A";
            _WebLookup.Trans = this.Trans;

            _WebLookup.DbName = this.DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);

            #endregion
            XOption Option = new XOption();
            Option.UID_CODE = UID_CODE;
            Option.Trans = Trans;

            // Processed only after every field has been added, near the end of OnInit.
            XDepend oXDepend = new XDepend();
            oXDepend.UID_CODE = UID_CODE;
            oXDepend.Trans = Trans;

            // Its Process call in the UDFS region turns the custom-field rows into controls.
            ZZCDF oZZCDF = new ZZCDF();
            oZZCDF.UID_CODE = UID_CODE;
            oZZCDF.Trans = Trans;

            // Receives the header fields in the order below, then the custom fields, the hidden
            // box and the captions.
            oXForm = new XForm();
            oXForm.UID_CODE = this.UID_CODE;
            oXForm.DbName = this.DbName;

            #region WebForm Descriptions...(Wdf)

            #region Block Name as MMRHDTM
            // The Index values rise by 1000 per field, from 102000 here to 111000 for the remarks;
            // the hidden box's 102002 lies between MM_NO and COMP_CODE.
            objMMRHDTM_MM_NO.Name = "Txt_MMRHDTM_MM_NO";
            objMMRHDTM_MM_NO.OnBlurEvents = "";
            objMMRHDTM_MM_NO.Length = 12;
            objMMRHDTM_MM_NO.Height = 0;
            objMMRHDTM_MM_NO.Decimal_Point = 0;
            // MM_NO and ODTP_STATUS have an empty STATUS_CODE, while the other fields list
            // "ADDNEW" or "ADDNEW,UPDATE".
            objMMRHDTM_MM_NO.STATUS_CODE = "";
            objMMRHDTM_MM_NO.Compulsory = false;
            objMMRHDTM_MM_NO.Caption = _Captions.Caption(UID_CODE, "lbl_MM_NO");
            objMMRHDTM_MM_NO.COLSPAN = 1;
            objMMRHDTM_MM_NO.ROWSPAN = 1;
            objMMRHDTM_MM_NO.Index = 102000;
            // NEW_LINE is true only on MM_NO, TRANS_CODE, ODTP_CODE and MM_ODTP_RMKS, which groups
            // the fields as three rows of three followed by the remarks.
            objMMRHDTM_MM_NO.NEW_LINE = true;
            objMMRHDTM_MM_NO.NEW_CELL = true;
            objMMRHDTM_MM_NO.LINE_REVEAL = false;
            oXForm.AddObject(objMMRHDTM_MM_NO);

            objMMRHDTM_COMP_CODE.Name = "Txt_MMRHDTM_COMP_CODE";
            // Cleared here and replaced below, after the browser is attached, by a RefreshData
            // call.
            objMMRHDTM_COMP_CODE.OnBlurEvents = "";
            objMMRHDTM_COMP_CODE.Length = 8;
            objMMRHDTM_COMP_CODE.Height = 0;
            objMMRHDTM_COMP_CODE.Decimal_Point = 0;
            objMMRHDTM_COMP_CODE.STATUS_CODE = "ADDNEW";
            objMMRHDTM_COMP_CODE.Compulsory = true;
            objMMRHDTM_COMP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_CODE");
            objMMRHDTM_COMP_CODE.COLSPAN = 1;
            objMMRHDTM_COMP_CODE.ROWSPAN = 1;
            objMMRHDTM_COMP_CODE.Index = 103000;
            objMMRHDTM_COMP_CODE.NEW_LINE = false;
            objMMRHDTM_COMP_CODE.NEW_CELL = true;
            objMMRHDTM_COMP_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objMMRHDTM_COMP_CODE);
            // The browser is attached after AddObject; the box and the browser carry the same
            // UGET_CODE, which the blur call also passes as its first argument.
            objMMRHDTM_COMP_CODE.Browser = objMMRHDTM_COMP_CODEBrw;
            objMMRHDTM_COMP_CODEBrw.UGET_CODE = "COMP_CODE";
            objMMRHDTM_COMP_CODEBrw.Data_Viewer = "";
            // ACTIVE_FIELD names the table.column that the browser returns for this box.
            objMMRHDTM_COMP_CODEBrw.ACTIVE_FIELD = "ZNCOMPTM.COMP_CODE";
            // The blur call passes the browser code, "XREF" and this box's own Name, so renaming
            // the box also means changing this string.
            objMMRHDTM_COMP_CODE.OnBlurEvents = "RefreshData('COMP_CODE','XREF','Txt_MMRHDTM_COMP_CODE');";
            objMMRHDTM_COMP_CODE.UGET_CODE = "COMP_CODE";

            objMMRHDTM_ODTP_STATUS.Name = "Txt_MMRHDTM_ODTP_STATUS";
            objMMRHDTM_ODTP_STATUS.OnBlurEvents = "";
            objMMRHDTM_ODTP_STATUS.Length = 8;
            objMMRHDTM_ODTP_STATUS.Height = 0;
            objMMRHDTM_ODTP_STATUS.Decimal_Point = 0;
            objMMRHDTM_ODTP_STATUS.STATUS_CODE = "";
            objMMRHDTM_ODTP_STATUS.Compulsory = false;
            objMMRHDTM_ODTP_STATUS.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS");
            objMMRHDTM_ODTP_STATUS.COLSPAN = 1;
            objMMRHDTM_ODTP_STATUS.ROWSPAN = 1;
            objMMRHDTM_ODTP_STATUS.Index = 104000;
            objMMRHDTM_ODTP_STATUS.NEW_LINE = false;
            objMMRHDTM_ODTP_STATUS.NEW_CELL = true;
            objMMRHDTM_ODTP_STATUS.LINE_REVEAL = false;
            oXForm.AddObject(objMMRHDTM_ODTP_STATUS);

            objMMRHDTM_TRANS_CODE.Name = "Txt_MMRHDTM_TRANS_CODE";
            objMMRHDTM_TRANS_CODE.OnBlurEvents = "";
            objMMRHDTM_TRANS_CODE.Length = 8;
            objMMRHDTM_TRANS_CODE.Height = 0;
            objMMRHDTM_TRANS_CODE.Decimal_Point = 0;
            objMMRHDTM_TRANS_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objMMRHDTM_TRANS_CODE.Compulsory = true;
            objMMRHDTM_TRANS_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_CODE");
            objMMRHDTM_TRANS_CODE.COLSPAN = 1;
            objMMRHDTM_TRANS_CODE.ROWSPAN = 1;
            objMMRHDTM_TRANS_CODE.Index = 105000;
            objMMRHDTM_TRANS_CODE.NEW_LINE = true;
            objMMRHDTM_TRANS_CODE.NEW_CELL = true;
            objMMRHDTM_TRANS_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objMMRHDTM_TRANS_CODE);
            objMMRHDTM_TRANS_CODE.Browser = objMMRHDTM_TRANS_CODEBrw;
            objMMRHDTM_TRANS_CODEBrw.UGET_CODE = "BXD20085A";
            objMMRHDTM_TRANS_CODEBrw.Data_Viewer = "";
            objMMRHDTM_TRANS_CODEBrw.ACTIVE_FIELD = "TRANCDM.TRANS_CODE";
            objMMRHDTM_TRANS_CODE.OnBlurEvents = "RefreshData('BXD20085A','XREF','Txt_MMRHDTM_TRANS_CODE');";
            objMMRHDTM_TRANS_CODE.UGET_CODE = "BXD20085A";

            objMMRHDTM_WH_CODE.Name = "Txt_MMRHDTM_WH_CODE";
            objMMRHDTM_WH_CODE.OnBlurEvents = "";
            objMMRHDTM_WH_CODE.Length = 8;
            objMMRHDTM_WH_CODE.Height = 0;
            objMMRHDTM_WH_CODE.Decimal_Point = 0;
            objMMRHDTM_WH_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objMMRHDTM_WH_CODE.Compulsory = true;
            objMMRHDTM_WH_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_WH_CODE");
            objMMRHDTM_WH_CODE.COLSPAN = 1;
            objMMRHDTM_WH_CODE.ROWSPAN = 1;
            objMMRHDTM_WH_CODE.Index = 106000;
            objMMRHDTM_WH_CODE.NEW_LINE = false;
            objMMRHDTM_WH_CODE.NEW_CELL = true;
            objMMRHDTM_WH_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objMMRHDTM_WH_CODE);
            objMMRHDTM_WH_CODE.Browser = objMMRHDTM_WH_CODEBrw;
            objMMRHDTM_WH_CODEBrw.UGET_CODE = "WH_CODE";
            objMMRHDTM_WH_CODEBrw.Data_Viewer = "";
            objMMRHDTM_WH_CODEBrw.ACTIVE_FIELD = "WHCDTBM.WH_CODE";
            objMMRHDTM_WH_CODE.OnBlurEvents = "RefreshData('WH_CODE','XREF','Txt_MMRHDTM_WH_CODE');";
            objMMRHDTM_WH_CODE.UGET_CODE = "WH_CODE";

            // Length 0, unlike the text fields; the Title comes from the global caption
            // lbl_Date_Column_Title, looked up without the screen code.
            objMMRHDTM_TRANS_DATE.Name = "Txt_MMRHDTM_TRANS_DATE";
            objMMRHDTM_TRANS_DATE.OnBlurEvents = "";
            objMMRHDTM_TRANS_DATE.Length = 0;
            objMMRHDTM_TRANS_DATE.Height = 0;
            objMMRHDTM_TRANS_DATE.Decimal_Point = 0;
            objMMRHDTM_TRANS_DATE.STATUS_CODE = "ADDNEW,UPDATE";
            objMMRHDTM_TRANS_DATE.Compulsory = true;
            objMMRHDTM_TRANS_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_DATE");
            objMMRHDTM_TRANS_DATE.COLSPAN = 1;
            objMMRHDTM_TRANS_DATE.ROWSPAN = 1;
            objMMRHDTM_TRANS_DATE.Index = 107000;
            objMMRHDTM_TRANS_DATE.NEW_LINE = false;
            objMMRHDTM_TRANS_DATE.NEW_CELL = true;
            objMMRHDTM_TRANS_DATE.LINE_REVEAL = false;
            objMMRHDTM_TRANS_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objMMRHDTM_TRANS_DATE);

            objMMRHDTM_ODTP_CODE.Name = "Txt_MMRHDTM_ODTP_CODE";
            objMMRHDTM_ODTP_CODE.OnBlurEvents = "";
            objMMRHDTM_ODTP_CODE.Length = 8;
            objMMRHDTM_ODTP_CODE.Height = 0;
            objMMRHDTM_ODTP_CODE.Decimal_Point = 0;
            objMMRHDTM_ODTP_CODE.STATUS_CODE = "ADDNEW";
            objMMRHDTM_ODTP_CODE.Compulsory = true;
            objMMRHDTM_ODTP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_CODE");
            objMMRHDTM_ODTP_CODE.COLSPAN = 1;
            objMMRHDTM_ODTP_CODE.ROWSPAN = 1;
            objMMRHDTM_ODTP_CODE.Index = 108000;
            objMMRHDTM_ODTP_CODE.NEW_LINE = true;
            objMMRHDTM_ODTP_CODE.NEW_CELL = true;
            objMMRHDTM_ODTP_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objMMRHDTM_ODTP_CODE);
            objMMRHDTM_ODTP_CODE.Browser = objMMRHDTM_ODTP_CODEBrw;
            objMMRHDTM_ODTP_CODEBrw.UGET_CODE = "BXD20086A";
            objMMRHDTM_ODTP_CODEBrw.Data_Viewer = "";
            objMMRHDTM_ODTP_CODEBrw.ACTIVE_FIELD = "ZUODTPTM.ODTP_CODE";
            objMMRHDTM_ODTP_CODE.OnBlurEvents = "RefreshData('BXD20086A','XREF','Txt_MMRHDTM_ODTP_CODE');";
            objMMRHDTM_ODTP_CODE.UGET_CODE = "BXD20086A";

            // No browser and no blur refresh, and it is not compulsory, unlike the other code
            // fields.
            objMMRHDTM_VEN_CODE.Name = "Txt_MMRHDTM_VEN_CODE";
            objMMRHDTM_VEN_CODE.OnBlurEvents = "";
            objMMRHDTM_VEN_CODE.Length = 8;
            objMMRHDTM_VEN_CODE.Height = 0;
            objMMRHDTM_VEN_CODE.Decimal_Point = 0;
            objMMRHDTM_VEN_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objMMRHDTM_VEN_CODE.Compulsory = false;
            objMMRHDTM_VEN_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_VEN_CODE");
            objMMRHDTM_VEN_CODE.COLSPAN = 1;
            objMMRHDTM_VEN_CODE.ROWSPAN = 1;
            objMMRHDTM_VEN_CODE.Index = 109000;
            objMMRHDTM_VEN_CODE.NEW_LINE = false;
            objMMRHDTM_VEN_CODE.NEW_CELL = true;
            objMMRHDTM_VEN_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objMMRHDTM_VEN_CODE);

            objMMRHDTM_REFX_NO.Name = "Txt_MMRHDTM_REFX_NO";
            objMMRHDTM_REFX_NO.OnBlurEvents = "";
            // The longest compulsory text field, at 15 characters.
            objMMRHDTM_REFX_NO.Length = 15;
            objMMRHDTM_REFX_NO.Height = 0;
            objMMRHDTM_REFX_NO.Decimal_Point = 0;
            objMMRHDTM_REFX_NO.STATUS_CODE = "ADDNEW,UPDATE";
            objMMRHDTM_REFX_NO.Compulsory = true;
            objMMRHDTM_REFX_NO.Caption = _Captions.Caption(UID_CODE, "lbl_REFX_NO");
            objMMRHDTM_REFX_NO.COLSPAN = 1;
            objMMRHDTM_REFX_NO.ROWSPAN = 1;
            objMMRHDTM_REFX_NO.Index = 110000;
            objMMRHDTM_REFX_NO.NEW_LINE = false;
            objMMRHDTM_REFX_NO.NEW_CELL = true;
            objMMRHDTM_REFX_NO.LINE_REVEAL = false;
            oXForm.AddObject(objMMRHDTM_REFX_NO);

            objMMRHDTM_MM_ODTP_RMKS.Name = "Txt_MMRHDTM_MM_ODTP_RMKS";
            objMMRHDTM_MM_ODTP_RMKS.OnBlurEvents = "";
            // The memo takes COLSPAN 4 and its own line, so it spans the whole row below the
            // three-field rows.
            objMMRHDTM_MM_ODTP_RMKS.Length = 80;
            objMMRHDTM_MM_ODTP_RMKS.Height = 0;
            objMMRHDTM_MM_ODTP_RMKS.Decimal_Point = 0;
            objMMRHDTM_MM_ODTP_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
            objMMRHDTM_MM_ODTP_RMKS.Compulsory = false;
            objMMRHDTM_MM_ODTP_RMKS.Caption = _Captions.Caption(UID_CODE, "lbl_MM_ODTP_RMKS");
            objMMRHDTM_MM_ODTP_RMKS.COLSPAN = 4;
            objMMRHDTM_MM_ODTP_RMKS.ROWSPAN = 1;
            objMMRHDTM_MM_ODTP_RMKS.Index = 111000;
            objMMRHDTM_MM_ODTP_RMKS.NEW_LINE = true;
            objMMRHDTM_MM_ODTP_RMKS.NEW_CELL = true;
            objMMRHDTM_MM_ODTP_RMKS.LINE_REVEAL = false;
            oXForm.AddObject(objMMRHDTM_MM_ODTP_RMKS);
            #endregion

            #region (UDFS) ...
            // Loads the custom-field rows for UID_CODE; each row becomes one control on the form.
            oZZCDF.Process();
            foreach (VContexts vc in oZZCDF.ZZCDFS)
            {
                AComponent oComponent;
                // CDF_TP_CODE "D" gives a date box, "L" a check box and "N" a float box; any other
                // value, including an empty one, gives a text box.
                if (vc.getValue("CDF_TP_CODE") == "D")
                {
                    oComponent = new WebDateBox();
                }
                else if (vc.getValue("CDF_TP_CODE") == "L")
                {
                    oComponent = new WebCheckBox();
                }
                else if (vc.getValue("CDF_TP_CODE") == "N")
                {
                    oComponent = new WebFloatBox();
                }
                else
                {
                    oComponent = new WebTextBox();
                }

                // The control name is "Txt_CDF_" followed by the row's CDF_CODE.
                oComponent.Name = "Txt_CDF_" + vc.getValue("CDF_CODE");
                oComponent.Length = vc.getInteger("CDF_LENGTH");
                oComponent.Height = 1;
                oComponent.Decimal_Point = vc.getInteger("DECIMAL_POINT");
                oComponent.STATUS_CODE = vc.getValue("STATUS_CODE");
                // Compulsory is the inverse of COLUMN_NULLABLE, so a nullable column is optional.
                oComponent.Compulsory = !vc.getBoolean("COLUMN_NULLABLE");

                // A non-empty LABEL_ID is looked up as a caption of this screen; otherwise the raw
                // CDF_NAME01 text is shown.
                if (vc.getValue("LABEL_ID") != "")
                {
                    oComponent.Caption = _Captions.Caption(UID_CODE, vc.getValue("LABEL_ID"));
                }
                else
                {
                    oComponent.Caption = vc.getValue("CDF_NAME01");
                }

                oComponent.COLSPAN = 1;
                oComponent.ROWSPAN = 1;
                // Unlike the fixed fields, the position comes from the row's ORDINAL, and NEW_LINE
                // puts each custom field on its own line.
                oComponent.Index = vc.getInteger("ORDINAL");
                oComponent.NEW_LINE = true;
                oComponent.NEW_CELL = true;
                oComponent.LINE_REVEAL = false;
                // The same instance is kept in the local list and registered on the form.
                _ZZCDFElect.Add(oComponent);
                oXForm.AddObject(oComponent);
            }
            #endregion

            #region Authorize Object(@)........

            // Only a logon id with the SECURITY_CODE right sees these captions; otherwise none of
            // them join the form.
            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE") == true)
            {

                // NEW_LINE starts a row at CODE1, CODE3, CODE5, RIGHT, UZADD_DATE and UZCHG_DATE,
                // pairing each with the item after it.
                objMMRHDTM_USECURITY_CODE1.NEW_LINE = true;
                objMMRHDTM_USECURITY_CODE1.Name = "Txt_MMRHDTM_USECURITY_CODE1";
                objMMRHDTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");

                // Captions go through AuthObject rather than AddObject.
                oXForm.AuthObject(objMMRHDTM_USECURITY_CODE1);

                objMMRHDTM_USECURITY_CODE2.Name = "Txt_MMRHDTM_USECURITY_CODE2";
                objMMRHDTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                oXForm.AuthObject(objMMRHDTM_USECURITY_CODE2);
                objMMRHDTM_USECURITY_CODE3.NEW_LINE = true;
                objMMRHDTM_USECURITY_CODE3.Name = "Txt_MMRHDTM_USECURITY_CODE3";
                objMMRHDTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                oXForm.AuthObject(objMMRHDTM_USECURITY_CODE3);

                objMMRHDTM_USECURITY_CODE4.Name = "Txt_MMRHDTM_USECURITY_CODE4";
                objMMRHDTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                oXForm.AuthObject(objMMRHDTM_USECURITY_CODE4);
                objMMRHDTM_USECURITY_CODE5.NEW_LINE = true;
                objMMRHDTM_USECURITY_CODE5.Name = "Txt_MMRHDTM_USECURITY_CODE5";
                objMMRHDTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                oXForm.AuthObject(objMMRHDTM_USECURITY_CODE5);

                objMMRHDTM_USECURITY_CODE6.Name = "Txt_MMRHDTM_USECURITY_CODE6";
                objMMRHDTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                oXForm.AuthObject(objMMRHDTM_USECURITY_CODE6);

                objMMRHDTM_USECURITY_RIGHT.NEW_LINE = true;
                objMMRHDTM_USECURITY_RIGHT.Name = "Txt_MMRHDTM_USECURITY_RIGHT";
                objMMRHDTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objMMRHDTM_USECURITY_RIGHT);

                objMMRHDTM_USTAGE_CODE.NEW_LINE = false;
                objMMRHDTM_USTAGE_CODE.Name = "Txt_MMRHDTM_USTAGE_CODE";
                objMMRHDTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                oXForm.AuthObject(objMMRHDTM_USTAGE_CODE);

                objMMRHDTM_UZADD_DATE.NEW_LINE = true;
                objMMRHDTM_UZADD_DATE.Name = "Txt_MMRHDTM_UZADD_DATE";
                objMMRHDTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                oXForm.AuthObject(objMMRHDTM_UZADD_DATE);

                objMMRHDTM_UZADD_USER.Name = "Txt_MMRHDTM_UZADD_USER";
                objMMRHDTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                oXForm.AuthObject(objMMRHDTM_UZADD_USER);

                objMMRHDTM_UZCHG_DATE.NEW_LINE = true;
                objMMRHDTM_UZCHG_DATE.Name = "Txt_MMRHDTM_UZCHG_DATE";
                objMMRHDTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                oXForm.AuthObject(objMMRHDTM_UZCHG_DATE);

                objMMRHDTM_UZCHG_USER.Name = "Txt_MMRHDTM_UZCHG_USER";
                objMMRHDTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                oXForm.AuthObject(objMMRHDTM_UZCHG_USER);


            }

            #endregion

            // Added whatever the permission, with status HIDDEN and Index 102002.
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            objDATA_VFS_UXDIR_CODE.Index = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

            // Also registered whatever the permission; its text is fixed to the screen code.
            objMMRHDTM_XUID_CODE.NEW_LINE = true;
            objMMRHDTM_XUID_CODE.Name = "Txt_MMRHDTM_XUID_CODE";
            objMMRHDTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            objMMRHDTM_XUID_CODE.Text = "UID08024A";
            oXForm.AuthObject(objMMRHDTM_XUID_CODE);

            _Captions.Caption(UID_CODE, "lbl_XUID_CODE");

            #region XDepends......
            // Runs after all fields exist, so the dependencies passed to the form can refer to any
            // of them.
            oXDepend.Process();

            oXForm.AddXDepend(oXDepend.Depends);
            #endregion

            #endregion
            // The form is added to the window only after all of its fields and dependencies are in
            // place.
            oWindow.AddWebForm(oXForm);

            // Grid settings: read-only VIEW status, 15 rows per page, and the same query code that
            // OnInit stored in _STATUS_DATA.
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID08024A";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;
            // The grid's OnInit runs before WxfLook_Up is set.
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;
            // USQL_CODE was set just above to "QID08024A", so the grid is added here.
            if (_WebCellsPanel.USQL_CODE != "") oWindow.AddWxfPanel(_WebCellsPanel);

            // Runs last, after the panels, lookup, form and grid have all been added to the
            // window.
            oWindow.DbName = DbName;
            oWindow.OnInit(objHttpContext);
        }

        /// <summary>
        /// Call after OnInit, and after setValue or a caller's changes to Entity, since the
        /// toolbars and grid read the current entity's DATA_STATUS_CODE and PK_DATA.
        /// </summary>
        public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
        {
            // Copies the grid's VIEW_STATUS and the view stage into the panel values for this
            // screen.
            objWebPanels.setValue("UID08024A", "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels[UID_CODE, "stage"] = ZZVIEW_STAGEU_CODE;

            // The BASIC_POST button set, processed for the entity's DATA_STATUS_CODE, becomes the
            // window's toolbar.
            dbToolbar oBTNS = new dbToolbar();
            oBTNS.BTNS_CODE = "BASIC_POST;";
            oBTNS.UID_CODE = UID_CODE;
            oBTNS.Trans = Trans;
            oBTNS.DATA_STATUS_CODE = this._UID08024AEntity.DATA_STATUS_CODE;
            oBTNS.Process();
            objWebBTNS = oBTNS.XWebBTNS;

            // FUNS and PRINT button sets are built with the same data status; the PRINT set also
            // gets the view stage.
            ZZBTNS oFUNS = new ZZBTNS();
            oFUNS.BTNS_CODE = "UID08024A_FUNS;Basic_VFS";
            oFUNS.UID_CODE = UID_CODE;
            oFUNS.BTN_CLASS_CODE = "FUNS";
            oFUNS.Trans = Trans;
            oFUNS.DATA_STATUS_CODE = this._UID08024AEntity.DATA_STATUS_CODE;
            oFUNS.Process();

            if (oFUNS.BTNS != null)
            {
            }

            ZZBTNS oPBTNS = new ZZBTNS();
            oPBTNS.BTNS_CODE = "ADVANCE;UID08024A";
            oPBTNS.UID_CODE = UID_CODE;
            oPBTNS.BTN_CLASS_CODE = "PRINT";
            oPBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            oPBTNS.Trans = Trans;
            oPBTNS.DATA_STATUS_CODE = this._UID08024AEntity.DATA_STATUS_CODE;
            oPBTNS.Process();
            if (oPBTNS.BTNS != null)
            {
            }


            // Only the BASIC_POST buttons are added to the window here.
            oWindow.AddToolBar(objWebBTNS);

            // The stage caption shows the current view stage.
            objMMRHDTM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;

            // Written back so the next request's OnInit reads the same view status and stage.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = this.ZZVIEW_STAGEU_CODE;

            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;

            // The grid gets the shared context, the view status and stage, and the event arguments
            // copied in OnInit.
            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = this.ZZEventArgs;

            // The grid is pointed at the current entity's PK_DATA.
            _WebCellsPanel.Pointer_Value = _UID08024AEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "")
            {
                // Filters only when both a column choice and a search value are present; with
                // either empty the grid is processed unfiltered.
                if (_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    string strQuick_Data = "";

                    // Builds ";MMRHDTM.MM_NO;MMRHDTM.COMP_CODE;…" with a leading semicolon,
                    // covering the same nine columns offered in the option list.
                    strQuick_Data += ";MMRHDTM.MM_NO";
                    strQuick_Data += ";MMRHDTM.COMP_CODE";
                    strQuick_Data += ";MMRHDTM.ODTP_STATUS";
                    strQuick_Data += ";MMRHDTM.TRANS_CODE";
                    strQuick_Data += ";MMRHDTM.WH_CODE";
                    strQuick_Data += ";MMRHDTM.ODTP_CODE";
                    strQuick_Data += ";MMRHDTM.VEN_CODE";
                    strQuick_Data += ";MMRHDTM.REFX_NO";
                    strQuick_Data += ";MMRHDTM.MM_ODTP_RMKS";

                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);

                    // Option text with a semicolon is treated as a column list; exactly
                    // "ZZLOOKUP_ANY_COLUMN" searches all nine columns; anything else is one
                    // column, e.g. option "MMRHDTM.WH_CODE" with lookup "W1" gives
                    // AddXWhereClause("", "MMRHDTM.WH_CODE", "W1").
                    if (_WebOption.Text.IndexOf(";") >= 0)
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    }
                    else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", strQuick_Data, _WebLookup.Text);

                    }
                    else
                    {
                        _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                    }


                }

            }

            // Runs after the pointer and any filter have been set, so both affect the rows
            // fetched.
            _WebCellsPanel.Process();
            // The window receives the status store after the view values were written back above.
            oWindow.WindowsStatus = _STATUS_DATA;

            oWindow.UID_CODE = "UID08024A";
            oWindow.Template = "";
            oWindow.Trans = this.Trans;
            oWindow.Exceptions = this.Exceptions;
            // Output happens last, once the toolbar, form, grid and status are all set on the
            // window.
            oWindow.Render(objTextWriter);
        }
        /// <summary>
        /// Replacing the entity changes what setValue fills, what getValue shows, and which PK_DATA
        /// and DATA_STATUS_CODE Render uses.
        /// </summary>
        public UID08024AE Entity
        {
            get
            {
                return this._UID08024AEntity;
            }
            set
            {
                this._UID08024AEntity = value;
            }
        }

        /// <summary>
        /// Search value for the grid's quick-lookup filter in Render.
        /// </summary>
        public string ZZLookup
        {
            get
            {
                return _WebLookup.Text;
            }
            set
            {
                _WebLookup.Text = value;
            }

        }
        /// <summary>
        /// Column key or semicolon list chosen for the quick lookup; see the branches in Render.
        /// </summary>
        public string ZZWebOption
        {
            get
            {
                return _WebOption.Text;
            }
            set
            {
                _WebOption.Text = value;
            }
        }
        /// <summary>
        /// OnInit overwrites this with the panels dbTab builds, so a value set before OnInit does
        /// not survive it.
        /// </summary>
        public WebPanels ZZPanels
        {
            get
            {
                return objWebPanels;
            }
            set
            {
                objWebPanels = value;
            }
        }
        /// <summary>
        /// OnInit overwrites this from ZZGeneral.DbName() before creating Trans.
        /// </summary>
        public string DbName
        {
            get
            {
                return _DbName;
            }
            set
            {
                _DbName = value;
            }
        }

        /// <summary>
        /// OnInit reads this from the status store and passes it to the converter and the window.
        /// </summary>
        public string ZZLiveBlock
        {
            get
            {
                return _ZZLiveBlock;
            }
            set
            {
                _ZZLiveBlock = value;
            }
        }
        /// <summary>
        /// Set in OnInit from the live block; the permission check has already used it by the time
        /// OnInit returns.
        /// </summary>
        public string ZZLOGON_ID
        {
            get
            {
                return _ZZLOGON_ID;
            }
            set
            {
                _ZZLOGON_ID = value;
            }
        }
        public string ZZEventOpts
        {
            get
            {
                return this._ZZEventOpts;
            }
            set
            {
                this._ZZEventOpts = value;
            }
        }
        /// <summary>
        /// Read from the status store in OnInit, and written back to it and passed to the window
        /// and grid in Render.
        /// </summary>
        public string ZZVIEW_STATUS_CODE
        {
            get
            {
                return _ZZVIEW_STATUS_CODE;
            }
            set
            {
                this._ZZVIEW_STATUS_CODE = value;
            }
        }

        /// <summary>
        /// Same round trip as the view status; Render also shows it in the stage caption and passes
        /// it to the PRINT buttons.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE
        {
            get
            {
                return this._ZZVIEW_STAGEU_CODE;
            }
            set
            {
                this._ZZVIEW_STAGEU_CODE = value;
            }
        }
        public string ZZEventStatus
        {
            get
            {
                return this._ZZEventStatus;
            }
            set
            {
                this._ZZEventStatus = value;
            }
        }
        public string ZZEventStage
        {
            get
            {
                return _ZZEventStage;
            }
            set
            {
                _ZZEventStage = value;
            }
        }
        /// <summary>
        /// Passed to the grid in Render.
        /// </summary>
        public string ZZEventArgs
        {
            get
            {
                return _ZZEventArgs;
            }
            set
            {
                _ZZEventArgs = value;
            }
        }

        /// <summary>
        /// Filled from the status store, or from the live block when the status store has none.
        /// </summary>
        public string LOGON_LANG
        {
            get
            {
                return this._LOGON_LANG;
            }
            set
            {
                this._LOGON_LANG = value;
            }
        }
        public string ATVT_CODE
        {
            get
            {
                return this._ATVT_CODE;
            }
            set
            {
                this._ATVT_CODE = value;
            }
        }
        public string DATA_STATUS_CODE
        {
            get
            {
                return this._DATA_STATUS_CODE;
            }
            set
            {
                this._DATA_STATUS_CODE = value;
            }
        }
    }
}
