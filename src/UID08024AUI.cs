/*
 * Drives one page for the MMRHDTM record. OnInit pulls the database name, event arguments, view
 * status and logon id from the UID08024AV view. Process opens a writable StreamContext, hands it
 * to the UID08024AM model and runs base.Process. Render pushes values back out through the view.
 * The add, update, default and user-defined handlers commit only when the model's returned entity
 * has no exceptions, then copy that entity plus the status and stage codes to the view. OnRetrieve
 * never commits and shows only "Verified" results. Exceptions reach the view whatever the outcome.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Security.Cryptography;
using System.Data.SqlClient;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Ixlelin.UserPanel.UID08024AUI 的摘要描述。
	/// </summary>
	public class UID08024AUI : Ixlelin.Framework.Business.BaseAction
	{
		/// <summary>
		/// Tag passed to every ZZTrace call in this class.
		/// </summary>
		const string	ZFILE_NAME = "UID08024AC";
		const string	IXLELIN_EDITION = "MIN";
		
		/// <summary>
		/// Shared by the handlers on this instance. OnRetrieve and OnUserDef set fields on it
		/// before calling the model, and the LOOKUP branch also fills its Data entries.
		/// </summary>
		private Ixlelin.Framework.Business.XEventArgs	_XEventArgs			= new Ixlelin.Framework.Business.XEventArgs();	// 系統事件參數
		private UID08024AM	_UID08024AM		= new UID08024AM();
		private WebLookup		objWebLookup	= new WebLookup();
		private WebOption		objWebOption	= new WebOption();
		private WebCellsPanel	oWebWxfPanel	= new WebCellsPanel();
		private ZZCaptions		_Captions		= new ZZCaptions();
		private	UID08024AV	_UID08024AV		= new UID08024AV();
		
		public UID08024AUI()
		{
		}

		public override void OnRetrieve(string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE			= cDefined_Code;
			UID08024AE _UID08024AE		= _UID08024AV.Entity;
			// LOOKUP chooses the search column from ZZWebOption. It saves the lookup text and
			// column under the "UID08024A" panel entries so that ACTIVETAB can restore them later.
			if (cDefined_Code == "LOOKUP")
			{
				if (_UID08024AV.ZZWebOption != "")
				{
					if (_UID08024AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
					{
						_XEventArgs.Data["LOOKUP_DATA"]		= _UID08024AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"]	= _UID08024AV.ZZWebOption;
						_UID08024AV.ZZPanels["UID08024A", "lookup"] = _UID08024AV.ZZLookup;
						_UID08024AV.ZZPanels["UID08024A", "column"] = _UID08024AV.ZZWebOption;
					}
					else
					{
						// ZZLOOKUP_ANY_COLUMN expands to nine MMRHDTM columns. Each name is
						// appended with a leading ';', so the result begins with a separator:
						// ";MMRHDTM.MM_NO;MMRHDTM.COMP_CODE;...". The panel keeps the marker text,
						// not this expanded list.
						string cColumn	= "";
						cColumn		= cColumn + ";MMRHDTM.MM_NO";
						cColumn		= cColumn + ";MMRHDTM.COMP_CODE";
						cColumn		= cColumn + ";MMRHDTM.ODTP_STATUS";
						cColumn		= cColumn + ";MMRHDTM.TRANS_CODE";
						cColumn		= cColumn + ";MMRHDTM.WH_CODE";
						cColumn		= cColumn + ";MMRHDTM.ODTP_CODE";
						cColumn		= cColumn + ";MMRHDTM.VEN_CODE";
						cColumn		= cColumn + ";MMRHDTM.REFX_NO";
						cColumn		= cColumn + ";MMRHDTM.MM_ODTP_RMKS";
						_XEventArgs.Data["LOOKUP_DATA"]		= _UID08024AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"]	= cColumn;
						_UID08024AV.ZZPanels["UID08024A", "lookup"] = _UID08024AV.ZZLookup;
						_UID08024AV.ZZPanels["UID08024A", "column"] = "ZZLOOKUP_ANY_COLUMN";
					}
				}
				else
				{
					// An empty option searches MM_NO, while the panel stores the empty option as
					// given.
					_XEventArgs.Data["LOOKUP_DATA"]		= _UID08024AV.ZZLookup;
					_XEventArgs.Data["LOOKUP_COLUMN_NAME"]	= "MM_NO";
					_UID08024AV.ZZPanels["UID08024A", "lookup"] = _UID08024AV.ZZLookup;
					_UID08024AV.ZZPanels["UID08024A", "column"] = _UID08024AV.ZZWebOption;
				}
			}
			else if (cDefined_Code == "PICKUP")
			{
				// ZZEventOpts is split into name=value pairs on '|' and '=' with Base64 decoding
				// on, and only MM_NO is taken from it.
				Spliter spliter	= new Spliter(_UID08024AV.ZZEventOpts);
					spliter.Separator			= '|';
					spliter.Separatorb			= '=';
					spliter.DecodeBase64			= true;
					spliter.Split();
				_UID08024AE.MM_NO			= spliter["MM_NO"];
			}
			else if (cDefined_Code == "ACTIVETAB")
			{
				// Restores the lookup text, column, stage, view status and key from the
				// "UID08024A" panel entries, so the retrieve below runs with the key held in
				// "XMM_NO".
				_UID08024AV.ZZLookup				= _UID08024AV.ZZPanels["UID08024A", "lookup"];
				_UID08024AV.ZZWebOption			= _UID08024AV.ZZPanels["UID08024A", "column"];
				_UID08024AV.ZZEventStage		= _UID08024AV.ZZPanels["UID08024A", "stage"];
				oWebWxfPanel.VIEW_STATUS		= _UID08024AV.ZZPanels.getVContexts("UID08024A", "view_status");
				_UID08024AE.MM_NO 				= _UID08024AV.ZZPanels["UID08024A", "XMM_NO"];
			}
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
				
			// Any other code, such as "NEXT" from OnDelete, skips the branches above and retrieves
			// with the view's entity unchanged.
			UID08024AE _UID08024AE1		= _UID08024AM.Retrieves(_XEventArgs, _UID08024AE);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 "+_UID08024AE1.DATA_STATUS_CODE);
			foreach (Dot.StreamObject.LogisticException _Exceptions in _UID08024AE1.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions "+_Exceptions.Name+" - "+_Exceptions.Logistic+" - "+_Exceptions.Refx);
			}
			
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count "+_UID08024AE1.Exceptions.Count);
			ZZTrace.Debug(ZFILE_NAME, _UID08024AE1.MM_NO);
			// The view's entity is replaced only when the model marks the result "Verified".
			// Otherwise the view keeps its current entity but still receives the result's
			// exceptions.
			if (cDefined_Code == "LOOKUP")
			{
				if (_UID08024AE1.DATA_STATUS_CODE == "Verified")
				{
					_UID08024AV.Entity				= _UID08024AE1;
					_UID08024AV.ZZVIEW_STATUS_CODE	= _UID08024AV.ZZEventStatus;
					_UID08024AV.ZZVIEW_STAGEU_CODE	= _UID08024AV.ZZEventStage;
				}
			}
			else
			{
				if (_UID08024AE1.DATA_STATUS_CODE == "Verified")
				{
					_UID08024AV.Entity				= _UID08024AE1;
					_UID08024AV.ZZVIEW_STATUS_CODE	= _UID08024AV.ZZEventStatus;
					_UID08024AV.ZZVIEW_STAGEU_CODE	= _UID08024AV.ZZEventStage;
				}
			}
			_UID08024AV.Exceptions	= _UID08024AE1.Exceptions;
		}
		
		public override void OnDefault()
		{
			// Defaults are applied to the view's current entity, and only a result without
			// exceptions is committed and shown.
			UID08024AE _UID08024AE = _UID08024AM.Default(_UID08024AV.Entity);
			if (_UID08024AE.Exceptions.Count == 0)
			{
				Trans.Commit();
				_UID08024AV.Entity				= _UID08024AE;
				_UID08024AV.ZZVIEW_STATUS_CODE	= _UID08024AV.ZZEventStatus;
				_UID08024AV.ZZVIEW_STAGEU_CODE	= _UID08024AV.ZZEventStage;
			}
			_UID08024AV.Exceptions	= _UID08024AE.Exceptions;
		}
		
		public override void OnUpdate()
		{
			UID08024AE _UID08024AE = _UID08024AM.Update(_UID08024AV.Entity);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 "+_UID08024AE.DATA_STATUS_CODE);
			foreach (Dot.StreamObject.LogisticException _Exceptions in _UID08024AE.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions "+_Exceptions.Name+" - "+_Exceptions.Logistic+" - "+_Exceptions.Refx);
			}
			
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count "+_UID08024AE.Exceptions.Count);
			if (_UID08024AE.Exceptions.Count == 0)
			{
				Trans.Commit();
				_UID08024AV.Entity				= _UID08024AE;
				_UID08024AV.ZZVIEW_STATUS_CODE	= _UID08024AV.ZZEventStatus;
				_UID08024AV.ZZVIEW_STAGEU_CODE	= _UID08024AV.ZZEventStage;
			}
			_UID08024AV.Exceptions	= _UID08024AE.Exceptions;
		}
		
		public override void OnAddNew()
		{
			UID08024AE _UID08024AE = _UID08024AM.AddNew(_UID08024AV.Entity);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 "+_UID08024AE.DATA_STATUS_CODE);
			foreach (Dot.StreamObject.LogisticException _Exceptions in _UID08024AE.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions "+_Exceptions.Name+" - "+_Exceptions.Logistic+" - "+_Exceptions.Refx);
			}
			
			ZZTrace.Debug(ZFILE_NAME, "...123456...Count "+_UID08024AE.Exceptions.Count);
			if (_UID08024AE.Exceptions.Count == 0)
			{
				Trans.Commit();
				_UID08024AV.Entity				= _UID08024AE;
				_UID08024AV.ZZVIEW_STATUS_CODE	= _UID08024AV.ZZEventStatus;
				_UID08024AV.ZZVIEW_STAGEU_CODE	= _UID08024AV.ZZEventStage;
			}
			_UID08024AV.Exceptions	= _UID08024AE.Exceptions;
		}
		
		public override void OnDelete()
		{
			UID08024AE _UID08024AE = _UID08024AM.Delete(_UID08024AV.Entity);
			if (_UID08024AE.Exceptions.Count == 0)
			{
				Trans.Commit();
				// After a clean delete and commit, this reruns OnRetrieve with "NEXT", passing the
				// view's entity to the model again. That retrieve may replace the view's entity.
				OnRetrieve("NEXT");
				_UID08024AV.ZZVIEW_STATUS_CODE	= _UID08024AV.ZZEventStatus;
				_UID08024AV.ZZVIEW_STAGEU_CODE	= _UID08024AV.ZZEventStage;
			}
			// Replaces whatever exceptions the retrieve above put on the view with the delete's
			// own list.
			_UID08024AV.Exceptions	= _UID08024AE.Exceptions;
		}
		
		/// <summary>
		/// Like the other actions, this one commits when the model returns no exceptions. The view
		/// status is sent to the model before it gets overwritten with the event status.
		/// </summary>
		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{
			_XEventArgs.UDEF_CODE		= cDefined_Code;
			_XEventArgs.Events			= cAction_Code;
			_XEventArgs.STATUS_CODE		= _UID08024AV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender			= "UID08024A";
			UID08024AE _UID08024AE = _UID08024AM.UserDefine(_XEventArgs, _UID08024AV.Entity);
			if (_UID08024AE.Exceptions.Count == 0)
			{
				Trans.Commit();
				_UID08024AV.Entity				= _UID08024AE;
				_UID08024AV.ZZVIEW_STATUS_CODE	= _UID08024AV.ZZEventStatus;
				_UID08024AV.ZZVIEW_STAGEU_CODE	= _UID08024AV.ZZEventStage;
				ZZTrace.Debug(ZFILE_NAME, cAction_Code+","+cDefined_Code);
			}
			_UID08024AV.Exceptions	= _UID08024AE.Exceptions;
		}

		public override void Process()
		{
			try
			{
				// A fresh writable context is created per call and given to the model before
				// Initialize. The handlers' Commit and the RollBack below therefore act on the
				// same StreamContext object the model holds.
				Trans		= new StreamContext(this.DbName);
				Trans.Writeable	= true;
				_UID08024AM.Trans	= Trans;
				// DbName and ZZLiveBlock come from values OnInit and the view set up, so OnInit
				// must run first.
				_UID08024AM.ZZLiveBlock	= _UID08024AV.ZZLiveBlock;
				_UID08024AM.Initialize();
				base.Process();
				ZZTrace.Debug(ZFILE_NAME, "Process");
			}
			catch (LogisticException le)
			{
				// A LogisticException is added to the view's list so the page can show it, while
				// other exceptions are only traced. Each rollback has its own try, so a failing
				// rollback is traced or ignored rather than thrown.
				_UID08024AV.Exceptions.Add(le);
				ZZTrace.Error(ZFILE_NAME, le);
				try{Trans.RollBack();}catch(Exception e1){ZZTrace.Error(ZFILE_NAME, e1);}
			}
			catch (Exception e)
			{
				ZZTrace.Error(ZFILE_NAME, e);
				try{Trans.RollBack();}catch(Exception){}
			}
			finally
			{
				// Runs whether or not a handler failed, closing the context opened above.
				Trans.Close();
				ZZTrace.Debug(ZFILE_NAME, "Finally");
			}
		}
		
		public override void OnInit(HttpContext	objHttpContext)
		{
			// The view reads the request first, because every value copied below comes from it.
			// setValue runs only after those copies.
			_UID08024AV.OnInit(objHttpContext);
			DbName			= _UID08024AV.DbName;
			this.DbName		= _UID08024AV.DbName;
			ZZEventArgs		= _UID08024AV.ZZEventArgs;
			ZZVIEW_STATUS_CODE	= _UID08024AV.ZZVIEW_STATUS_CODE;
			_UID08024AM.ZZLOGON_ID		= _UID08024AV.ZZLOGON_ID;
			_UID08024AV.setValue();
		}
		
		public override void Render(HtmlTextWriter objTextWriter)
		{
			// getValue runs before the view writes its output.
			_UID08024AV.getValue();
			_UID08024AV.Render(objTextWriter);
		}
	}
}
