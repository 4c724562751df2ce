/*
 * Implements the business rules for one screen that maintains MMRHDTM header records keyed by
 * MM_NO and their MMRDTLM detail lines: defaulting, validating, browsing, searching, inserting,
 * updating, deleting and posting. Initialize hands the base transaction, live block and logon id
 * to the permission, default, setting and conversion helpers, so it has to run before any other
 * method. Search, Retrieves, AddNew, Update, Delete and UserDefine each first check a document
 * right for UID08024A and report a missing right through the entity's Exceptions list. AddNew and
 * Update pass the entity through Verify before they write. A header whose ODTP_STATUS is "C"
 * counts as posted: Verify, Update and Delete throw on it, and UserDefine sets that status and
 * pushes each detail line into ZZTRANTBM as an increase or a decrease.
 */
namespace Ixlelin.UserPanel
{
    using Dot.StreamObject;
    using Ixlelin.Entity;
    using Ixlelin.Framework;
    using Ixlelin.Framework.Business;
    using Ixlelin.Framework.Util;
    using Ixlelin.UserDefine;
    using System;
    using System.Collections.Generic;
    using System.Web;

    /// <summary>
    /// ZZLiveBlock and Trans come from the BLogic base, and every read and write below goes through
    /// that Trans.
    /// </summary>
    public class UID08024AM : Ixlelin.Framework.Business.BLogic
    {
        /// <summary>
        /// Serves as the trace source for ZZTrace.Debug and as the UID_CODE given to ZZTRANTBM when
        /// posting; every other call uses the shorter screen code UID08024A.
        /// </summary>
        private const string ZFILE_NAME = "UID08024AM";
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// The query, result list and condition fields are scratch state shared across methods;
        /// each method assigns them before reading, so they carry no meaning from one call to the
        /// next.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private List<EntityObject> objEntityContainer;
        private Condition objCondition;
        /// <summary>
        /// These helpers are wired up by Initialize. Verify and AddNew both change
        /// _DataPermission.TABLE_NAME, so its value reflects the last table set rather than a fixed
        /// one.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        private ZZSetting _Setting = new ZZSetting();
        private XConvert _Convert = new XConvert();

        /// <summary>
        /// Sets the screen code before any default lookup, so every getDefault call in Default is
        /// made under UID08024A.
        /// </summary>
        public UID08024AM()
        {
            objDefault.UID_CODE = "UID08024A";
        }
        /// <summary>
        /// Passes the base's ZZLiveBlock and Trans and the logon id to the helpers. They are
        /// assigned only here, so Initialize must run after the base members are set and before any
        /// other method. _Setting gets no live block, and _DocsPermission gets no logon id; each
        /// AccessRight call passes the logon id instead.
        /// </summary>
        public void Initialize()
        {
            objDefault.ZZLiveBlock = base.ZZLiveBlock;
            objDefault.Trans = base.Trans;
            objDefault.ZZLOGON_ID = ZZLOGON_ID;

            _Convert.ZZLiveBlock = base.ZZLiveBlock;
            _Convert.Trans = base.Trans;

            _DataPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DataPermission.Trans = base.Trans;
            // Loads the caller's data access rights for the header table at the start. AddNew
            // repeats this step after Verify has pointed TABLE_NAME at other tables.
            _DataPermission.TABLE_NAME = "MMRHDTM";
            _DataPermission.ZZLOGON_ID = ZZLOGON_ID;
            _DataPermission.DataAccessRight();

            _DocsPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DocsPermission.Trans = base.Trans;

            _Setting.ZZLOGON_ID = ZZLOGON_ID;
            _Setting.Trans = base.Trans;
        }
        /// <summary>
        /// Collects missing required fields and unknown reference codes into _Entity.Exceptions and
        /// returns the same instance, so callers check Exceptions.Count rather than a return flag.
        /// The existence and posted check at the end throws instead of collecting.
        /// </summary>
        public UID08024AE Verify(UID08024AE _Entity)
        {
            #region Verify Editing
            // MM_NO must not be null here, because Trim is called on it directly; the existence
            // check below uses the trimmed value.
            _Entity.MM_NO = _Entity.MM_NO.Trim();

            // Six fields are required, and VEN_CODE and MM_ODTP_RMKS are not checked. Each blank
            // field adds its own DataMiss, so an entity missing both COMP_CODE and WH_CODE gets
            // two entries.
            if (Util.IsNullOrEmpty(_Entity.COMP_CODE))
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", ""));
            if (Util.IsNullOrEmpty(_Entity.TRANS_CODE))
                _Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataMiss", ""));
            if (Util.IsNullOrEmpty(_Entity.WH_CODE))
                _Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataMiss", ""));
            if (Util.IsNullOrEmpty(_Entity.TRANS_DATE))
                _Entity.Exceptions.Add(new LogisticException("TRANS_DATE", "DataMiss", ""));
            if (Util.IsNullOrEmpty(_Entity.ODTP_CODE))
                _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataMiss", ""));
            if (Util.IsNullOrEmpty(_Entity.REFX_NO))
                _Entity.Exceptions.Add(new LogisticException("REFX_NO", "DataMiss", ""));

            // Each lookup runs only when its code is present, so a blank code yields DataMiss
            // alone and never DataNotFd as well. REFX_NO is required but has no lookup.
            if (!Util.IsNullOrEmpty(_Entity.COMP_CODE))
            {
                // Reads at most one company row under the caller's access condition. TABLE_NAME is
                // switched to ZNCOMPTM before AccessCondition so that the rule for that table is
                // the one applied.
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
                _DataPermission.TABLE_NAME = "ZNCOMPTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                    _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                else
                {
                    ZNCOMPTMEntity objCompany = (ZNCOMPTMEntity)objEntityContainer[0];
                    // A row that comes back unverified is reported exactly like no row at all. On
                    // success the stored code replaces the entered one, so the value that gets
                    // saved is the one held in the master table.
                    if (objCompany.Verified)
                        _Entity.COMP_CODE = objCompany.COMP_CODE;
                    else
                        _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                }
            }

            if (!Util.IsNullOrEmpty(_Entity.TRANS_CODE))
            {
                // Follows the same pattern for the transaction code against TRANCDM. UserDefine
                // later looks this code up again to read SIGN_CODE.
                objRetrieveEntity = new CriteriaRetrieve(typeof(TRANCDMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("TRANS_CODE", _Entity.TRANS_CODE);
                _DataPermission.TABLE_NAME = "TRANCDM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                    _Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataNotFd", _Entity.TRANS_CODE));
                else
                {
                    TRANCDMEntity objTransCode = (TRANCDMEntity)objEntityContainer[0];
                    if (objTransCode.Verified)
                        _Entity.TRANS_CODE = objTransCode.TRANS_CODE;
                    else
                        _Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataNotFd", _Entity.TRANS_CODE));
                }
            }

            if (!Util.IsNullOrEmpty(_Entity.WH_CODE))
            {
                // Follows the same pattern for the warehouse code against WHCDTBM.
                objRetrieveEntity = new CriteriaRetrieve(typeof(WHCDTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("WH_CODE", _Entity.WH_CODE);
                _DataPermission.TABLE_NAME = "WHCDTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                    _Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", _Entity.WH_CODE));
                else
                {
                    WHCDTBMEntity objWarehouse = (WHCDTBMEntity)objEntityContainer[0];
                    if (objWarehouse.Verified)
                        _Entity.WH_CODE = objWarehouse.WH_CODE;
                    else
                        _Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", _Entity.WH_CODE));
                }
            }

            if (!Util.IsNullOrEmpty(_Entity.ODTP_CODE))
            {
                // Follows the same pattern for the order type against ZUODTPTM. When ODTP_CODE was
                // given, TABLE_NAME is left at ZUODTPTM after this block.
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZUODTPTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ODTP_CODE", _Entity.ODTP_CODE);
                _DataPermission.TABLE_NAME = "ZUODTPTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                    _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                else
                {
                    ZUODTPTMEntity objOrderType = (ZUODTPTMEntity)objEntityContainer[0];
                    if (objOrderType.Verified)
                        _Entity.ODTP_CODE = objOrderType.ODTP_CODE;
                    else
                        _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                }
            }
            #endregion

            #region Verify Processing
            // This block is skipped only for ADDNEW. For any other ATVT_CODE the header must
            // already exist and must not be posted. Both failures throw a LogisticException
            // instead of adding to Exceptions, so the method ends without returning the entity.
            if (_Entity.ATVT_CODE != "ADDNEW")
            {
                // No AccessCondition is added to this read, unlike the reference lookups above.
                CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(MMRHDTMEntity));
                objCondition = objCriteria.NewCondition();
                objCondition.Equals("MM_NO", _Entity.MM_NO);
                EntityObject objCheck = Trans.RetrieveEntity(objCriteria);

                if (objCheck != null)
                {
                    MMRHDTMEntity mmrhdtm = (MMRHDTMEntity)objCheck;
                    // ODTP_STATUS "C" is the value UserDefine writes when posting; AddNew always
                    // saves new headers as Draft.
                    if (mmrhdtm.ODTP_STATUS == "C")
                    {
                        throw new LogisticException("MM_NO", "Posted", _Entity.MM_NO);
                    }
                }
                else
                {
                    throw new LogisticException("MM_NO", "DataNotFd", _Entity.MM_NO);
                }
            }
            #endregion
            return _Entity;
        }
        /// <summary>
        /// Verifies each entity in order and returns a new list that holds the same instances,
        /// since Verify returns its argument. A thrown Posted or DataNotFd stops the loop at that
        /// entity.
        /// </summary>
        public List<UID08024AE> Verify(List<UID08024AE> _Entitys)
        {
            List<UID08024AE> objVerified = new List<UID08024AE>();
            foreach (UID08024AE _Entity in _Entitys)
            {
                objVerified.Add(Verify(_Entity));
            }
            return objVerified;
        }
        /// <summary>
        /// Passes each of ten fields through getDefault with its column name and current value, and
        /// stores the result. MM_NO is included even though AddNew later replaces it with a
        /// generated number.
        /// </summary>
        public UID08024AE Default(UID08024AE _Entity)
        {
            _Entity.MM_NO = objDefault.getDefault("MM_NO", _Entity.MM_NO);
            _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
            _Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
            _Entity.TRANS_CODE = objDefault.getDefault("TRANS_CODE", _Entity.TRANS_CODE);
            _Entity.WH_CODE = objDefault.getDefault("WH_CODE", _Entity.WH_CODE);
            _Entity.TRANS_DATE = objDefault.getDefault("TRANS_DATE", _Entity.TRANS_DATE);
            _Entity.ODTP_CODE = objDefault.getDefault("ODTP_CODE", _Entity.ODTP_CODE);
            _Entity.VEN_CODE = objDefault.getDefault("VEN_CODE", _Entity.VEN_CODE);
            _Entity.REFX_NO = objDefault.getDefault("REFX_NO", _Entity.REFX_NO);
            _Entity.MM_ODTP_RMKS = objDefault.getDefault("MM_ODTP_RMKS", _Entity.MM_ODTP_RMKS);

            return _Entity;
        }
        /// <summary>
        /// Defaults each entity in order; the returned list holds the same instances that went in.
        /// </summary>
        public List<UID08024AE> Default(List<UID08024AE> _Entitys)
        {
            List<UID08024AE> objDefaulted = new List<UID08024AE>();
            foreach (UID08024AE _Entity in _Entitys)
            {
                objDefaulted.Add(Default(_Entity));
            }
            return objDefaulted;
        }
        /// <summary>
        /// Runs the screen's configured query QID08024A with up to three filter pairs from the
        /// event data and returns the rows in _Entity.Wxf, each row carrying a PK_DATA string.
        /// Without the ACCESS right it returns the entity with NotAccessRight and leaves Wxf unset.
        /// </summary>
        public UID08024AE Search(XEventArgs objEventArgs, UID08024AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID08024A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID08024A", "NotAccessRight", ""));
                return _Entity;
            }

            ZZSQLStatement oZZSQLStatement = new ZZSQLStatement();
            oZZSQLStatement.Trans = Trans;
            oZZSQLStatement.UID_CODE = "UID08024A";
            oZZSQLStatement.ZZLiveBlock = base.ZZLiveBlock;
            // Both the statement and the reader are limited to one row beyond objEventArgs.Top;
            // for Top 50, up to 51 rows are read.
            oZZSQLStatement.Restrict = objEventArgs.Top + 1;
            oZZSQLStatement.Process("QID08024A");
            ZZQLite objZZQLite = oZZSQLStatement.oZZQLite;
            // The filter pairs T1/V1, T2/V2 and T3/V3 are read from the event data. Each pair goes
            // to AddXWhereClause with an empty first argument, and Make then builds SQLStatement
            // from them.
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            objZZQLite.Make();
            QueryRows objQueryRows = new QueryRows(Trans);
            objQueryRows.CommandText = objZZQLite.SQLStatement;
            objQueryRows.Top = objEventArgs.Top + 1;
            objQueryRows.Open();

            // All column declarations, from XDeclareStart through XDeclareFinal, must be complete
            // before AddNew adds the first row.
            Wxf objWxf = new Wxf();
            objWxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
            {
                objWxf.XDeclare(objAttributeMapping);
            }
            objWxf.XDeclareFinal();
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = base.Trans;
            while (!objQueryRows.EOF)
            {
                String sPK_DATA = "";
                objWxf.AddNew();
                // Columns are read by position, so the i-th AttributeMapping must match the i-th
                // column of the result. The counter advances once per mapping.
                Int32 i = 0;
                foreach (AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
                {
                    Object objInstance = objQueryRows[i];
                    objWxf[objAttributeMapping.Name] = objInstance;

                    #region Encode PKs of Records for writting back...
                    // Looks up the column's metadata to learn whether it belongs to its table's
                    // primary key; only key columns go into PK_DATA.
                    objZZCOLUMN.getDefault(objAttributeMapping.TableName, 
                        objAttributeMapping.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                    {
                        // Each key column is encoded as COLUMN=value with Base64Encoder, and the
                        // pieces are joined with '|'. A row with key columns A and B yields
                        // Base64Encoder("A=a")|Base64Encoder("B=b"), and a row with no key columns
                        // yields an empty string.
                        if (sPK_DATA != "")
                        {
                            sPK_DATA = sPK_DATA + "|";
                        }

                        sPK_DATA = sPK_DATA + ZZGeneral.Base64Encoder(
                            objAttributeMapping.ColumnName + "=" + objInstance);
                    }
                    #endregion

                    i++;
                }
                objWxf.PK_DATA = sPK_DATA;
                // Update commits the row built since AddNew, and only then does the reader move
                // on.
                objWxf.Update();
                objQueryRows.MoveNext();
            }
            objQueryRows.Close();
            _Entity.Wxf = objWxf;
            return _Entity;
        }
        /// <summary>
        /// Loads one header into _Entity for the navigation command in objEventArgs.UDEF_CODE,
        /// using MM_NO as both the sort key and the anchor key. Only the first returned row is
        /// used. An empty result sets an exception that depends on the command, and a hit copies
        /// all header and audit fields and marks the entity Verified.
        /// </summary>
        public UID08024AE Retrieves(XEventArgs objEventArgs, UID08024AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID08024A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID08024A", "NotAccessRight", ""));
                return _Entity;
            }
            CriteriaRetrieve objCriteriaRetrieve = new CriteriaRetrieve(typeof(MMRHDTMEntity));
            // Top comes from the event, but only element 0 of the result is read below.
            objCriteriaRetrieve.Top = objEventArgs.Top;
            objCondition = objCriteriaRetrieve.NewCondition();

            // zzAscending is the configured sort direction. Each case derives its comparison and
            // its order from it, so that the first returned row is the wanted one.
            Boolean zzAscending = _Setting.getBoolean("ZZOrderByAsc","YES");

            switch (objEventArgs.UDEF_CODE)
            {
                // FIRST takes the head of the configured order. LAST reverses that order, so its
                // head is the last record.
                case "FIRST":
                    objCriteriaRetrieve.OrderBy("MM_NO", zzAscending);
                    break;
                case "LAST":
                    objCriteriaRetrieve.OrderBy("MM_NO", !zzAscending);
                    break;
                // NEXT anchors on P_DATA when it is non-empty and otherwise on the current MM_NO.
                // With ascending order and anchor M0005 the condition is MM_NO > M0005 with an
                // ascending sort, so row 0 is the smallest key after M0005.
                case "NEXT":
                    if (_Entity.P_DATA == "")
                    {
                        if (zzAscending)
                        {
                            objCondition.GreaterThan("MM_NO", _Entity.MM_NO);
                        }
                        else
                        {
                            objCondition.LessThan("MM_NO", _Entity.MM_NO);
                        }
                    }
                    else
                    {
                        if (zzAscending)
                        {
                            objCondition.GreaterThan("MM_NO", _Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan("MM_NO", _Entity.P_DATA);
                        }
                    }
                    objCriteriaRetrieve.OrderBy("MM_NO", zzAscending);
                    break;
                // PREV has no P_DATA branch. It selects keys on the other side of MM_NO and
                // reverses the order: ascending with MM_NO M0005 gives MM_NO < M0005 sorted
                // descending, so row 0 is the nearest key before M0005.
                case "PREV":
                   if (zzAscending)
                   {
                        objCondition.LessThan("MM_NO", _Entity.MM_NO);    
                    }
                    else
                    {
                        objCondition.GreaterThan("MM_NO", _Entity.MM_NO);
                    }
                    objCriteriaRetrieve.OrderBy("MM_NO", !zzAscending);
                    break;
                case "CANCEL":
                    objCriteriaRetrieve.OrderBy("MM_NO", zzAscending);
                    break;
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);

                    // LOOKUP_COLUMN_NAME may hold several column names separated by ';', and all
                    // of them are matched against the same LOOKUP_DATA.
                    String zz_ColumnName = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    String zz_LookupData = objEventArgs.Data["LOOKUP_DATA"];

                    // The added ';' makes Split return at least one entry. "A;B" becomes "A;B;"
                    // and splits into A, B and an empty last entry, and each entry is passed to
                    // Expression.
                    zz_ColumnName = zz_ColumnName + ";";
                    String[] zz_AColumnName = zz_ColumnName.Split(';');

                    for (Int32 i = 0; i < zz_AColumnName.Length; i++)
                    {
                        String tzz_ColumnName = zz_AColumnName[i];

                        // When the event data has more than one entry, each column gets its own
                        // condition from objCondition.NewCondition; otherwise the expressions go
                        // straight onto objCondition.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objConditionX = objCondition.NewCondition();
                            objConditionX.Expression(tzz_ColumnName, zz_LookupData);
                        }
                        else
                        {
                            objCondition.Expression(tzz_ColumnName, zz_LookupData);
                        }
                    }
                    objCriteriaRetrieve.OrderBy("MM_NO", zzAscending);
                    break;
                case "ACTIVETAB":
                    // ACTIVETAB and the default case filter on MM_NO only when one is set. With an
                    // empty MM_NO they return the first record in the configured order.
                    if (_Entity.MM_NO != "")
                    {
                        objCondition.Equals("MM_NO", _Entity.MM_NO);
                    }
                    objCriteriaRetrieve.OrderBy("MM_NO", zzAscending);
                    break;
                default:
                    if (_Entity.MM_NO != "")
                    { 
                        objCondition.Equals("MM_NO", _Entity.MM_NO);
                    }
                    objCriteriaRetrieve.OrderBy("MM_NO", zzAscending);
                    break;
            }
            // The data access condition is added after the case logic, so it applies to every
            // command, navigation included.
            _DataPermission.AccessCondition(objCondition);
            List<MMRHDTMEntity> objRetrieveEntitys = Trans.RetrieveEntitys<MMRHDTMEntity>(objCriteriaRetrieve);
            ZZTrace.Debug(ZFILE_NAME, "...123456...["+objRetrieveEntitys.Count);
            // When nothing is found, NEXT reports DataEOF, PREV reports DataBOF, and FIRST and
            // LAST report DataBlank. LOOKUP and ACTIVETAB leave the entity unchanged, CANCEL only
            // sets DATA_STATUS_CODE to Verified, and any other command does nothing.
            if (objRetrieveEntitys.Count == 0)
            {
                if (objEventArgs.UDEF_CODE=="NEXT")
                {
	                _Entity.Exceptions.Add(new LogisticException("MM_NO", "DataEOF", "DataEOF"));
                    return _Entity;
                }
                else if (objEventArgs.UDEF_CODE == "PREV")
                {
                    _Entity.Exceptions.Add(new LogisticException("MM_NO", "DataBOF", "DataBOF"));
                    return _Entity;
                }
                else if (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST")
                {
                    _Entity.Exceptions.Add(new LogisticException("MM_NO", "DataBlank", "DataBlank"));
                    return _Entity;
                }
                else if (objEventArgs.UDEF_CODE == "LOOKUP")
                {
                }
                else if (objEventArgs.UDEF_CODE == "ACTIVETAB")
                {
                }
                else
                {
                	if (objEventArgs.UDEF_CODE == "CANCEL")
					{
					    _Entity.DATA_STATUS_CODE = "Verified";
					}
                }
            }
            else
            {
                MMRHDTMEntity objRetrieveEntity = objRetrieveEntitys[0];
                
                // Sets the debug flag on the ZZTrace type itself, so it stays set for later traces
                // and not only for this call.
                ZZTrace.IXLELIN_DEBUG_LOG = true;   
                
                _Entity.MM_NO = objRetrieveEntity.MM_NO;
                _Entity.COMP_CODE = objRetrieveEntity.COMP_CODE;
                _Entity.ODTP_STATUS = objRetrieveEntity.ODTP_STATUS;
                _Entity.TRANS_CODE = objRetrieveEntity.TRANS_CODE;
                _Entity.WH_CODE = objRetrieveEntity.WH_CODE;
                _Entity.TRANS_DATE = objRetrieveEntity.TRANS_DATE;
                _Entity.ODTP_CODE = objRetrieveEntity.ODTP_CODE;
                _Entity.VEN_CODE = objRetrieveEntity.VEN_CODE;
                _Entity.REFX_NO = objRetrieveEntity.REFX_NO;
                _Entity.MM_ODTP_RMKS = objRetrieveEntity.MM_ODTP_RMKS;
                // Audit dates are turned into strings with XConvert; the users and the six
                // security codes are copied as they are.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objRetrieveEntity.ZADD_DATE);
                _Entity.UZADD_USER = objRetrieveEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objRetrieveEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objRetrieveEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objRetrieveEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objRetrieveEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objRetrieveEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objRetrieveEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objRetrieveEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objRetrieveEntity.ZSECURITY_CODE6;
                
                _Entity.DATA_STATUS_CODE = "Verified";
                
            }
            return _Entity;
        }
        /// <summary>
        /// Inserts a new header with a generated MM_NO and ODTP_STATUS Draft, after an ADDNEW right
        /// check and Verify. Verify runs with ATVT_CODE ADDNEW, so it skips the existence and
        /// posted checks. Any collected error returns the entity without inserting.
        /// </summary>
        public UID08024AE AddNew(UID08024AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID08024A", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID08024A", "NotAddnewRight", ""));
                return _Entity;
            }
            #region Save
            _Entity.ATVT_CODE = "ADDNEW";
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            MMRHDTMEntity objInserting = new MMRHDTMEntity();

            // ZZHDKeyLib produces the order number from the company, the order type and class MM,
            // so whatever MM_NO the caller sent is replaced.
            ZZHDKeyLib zz_HDKeyLib = new ZZHDKeyLib();
            zz_HDKeyLib.Trans = Trans;
            zz_HDKeyLib.COMP_CODE = _Entity.COMP_CODE;
            zz_HDKeyLib.ODTP_CODE = _Entity.ODTP_CODE;
            zz_HDKeyLib.ODTP_CLASS_CODE = "MM";
            zz_HDKeyLib.Process();
            _Entity.MM_NO = zz_HDKeyLib.ORD_NO;

            // Loads any existing row for the generated key into objInserting. If Verified is set,
            // the key is already taken and the method returns with DataExist.
            objInserting.MM_NO = _Entity.MM_NO;
            Trans.RetrieveEntity(objInserting);
            if (objInserting.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("MM_NO", "DataExist", _Entity.MM_NO));
                return _Entity;
            }
            objInserting.ZADD_DATE = DateTime.Now;
            objInserting.ZADD_USER = ZZLOGON_ID;
            
            // Verify may have left TABLE_NAME on one of the lookup tables, so it is set back to
            // MMRHDTM before the access rights are reloaded. The six security codes and the right
            // value stamped on the new row come from that result.
            _DataPermission.TABLE_NAME = "MMRHDTM";
            _DataPermission.DataAccessRight();
            objInserting.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objInserting.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objInserting.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objInserting.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objInserting.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objInserting.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objInserting.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            
            // Audit values are echoed back before saving. ZCHG_DATE and ZCHG_USER are not set on
            // insert, so the change fields carry whatever the new entity holds.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objInserting.ZADD_DATE);
            _Entity.UZADD_USER = objInserting.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objInserting.ZCHG_DATE);
            _Entity.UZCHG_USER = objInserting.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objInserting.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objInserting.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objInserting.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objInserting.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objInserting.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objInserting.ZSECURITY_CODE6;
            
            // ODTP_STATUS is copied from the entity and then overwritten, so every new header is
            // saved as Draft and the entity reports Draft as well.
            objInserting.MM_NO = _Entity.MM_NO;
            objInserting.COMP_CODE = _Entity.COMP_CODE;
            objInserting.ODTP_STATUS = _Entity.ODTP_STATUS;
            objInserting.TRANS_CODE = _Entity.TRANS_CODE;
            objInserting.WH_CODE = _Entity.WH_CODE;
            objInserting.TRANS_DATE = _Entity.TRANS_DATE;
            objInserting.ODTP_CODE = _Entity.ODTP_CODE;
            objInserting.VEN_CODE = _Entity.VEN_CODE;
            objInserting.REFX_NO = _Entity.REFX_NO;
            objInserting.MM_ODTP_RMKS = _Entity.MM_ODTP_RMKS;
            _Entity.ODTP_STATUS = "Draft";

            objInserting.ODTP_STATUS = _Entity.ODTP_STATUS;
            
            // DATA_STATUS_CODE becomes Verified only after SaveChanges returns.
            Trans.SaveChanges(objInserting);
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
            #endregion
        }
        /// <summary>
        /// Rewrites an existing header from _Entity after an UPDATE right check, the existence and
        /// posted checks, and Verify. The add-audit fields and security codes on the row stay as
        /// stored.
        /// </summary>
        public UID08024AE Update(UID08024AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID08024A", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID08024A", "NotUpdateRight", ""));
                return _Entity;
            }
            #region Save
            // ATVT_CODE is set to UPDATE, so the block below always runs, and a missing or posted
            // record throws before the MM_NO blank check. With an empty MM_NO and no matching row,
            // DataNotFd is thrown rather than DataMiss collected.
            _Entity.ATVT_CODE = "UPDATE";
            if (_Entity.ATVT_CODE != "ADDNEW")
            {
                CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(MMRHDTMEntity));
                objCondition = objCriteria.NewCondition();
                objCondition.Equals("MM_NO", _Entity.MM_NO);
                EntityObject objCheck = Trans.RetrieveEntity(objCriteria);

                if (objCheck != null)
                {
                    MMRHDTMEntity mmrhdtm = (MMRHDTMEntity)objCheck;
                    if (mmrhdtm.ODTP_STATUS == "C")
                    {
                        throw new LogisticException("MM_NO", "Posted", _Entity.MM_NO);
                    }
                }
                else
                {
                    throw new LogisticException("MM_NO", "DataNotFd", _Entity.MM_NO);
                }
            }

            // A DataMiss added here does not stop Verify from running; the combined Exceptions are
            // checked afterwards.
            if (_Entity.MM_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("MM_NO", "DataMiss", ""));
            }
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            // The row is read again with UpdateCondition added. A null or unverified result
            // collects DataNotFd with an empty value and writes nothing.
            objRetrieveEntity = new CriteriaRetrieve(typeof(MMRHDTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("MM_NO", _Entity.MM_NO);
            _DataPermission.UpdateCondition(objCondition);

            EntityObject objCheck2 = Trans.RetrieveEntity(objRetrieveEntity);
            if (objCheck2 != null)
            {
                MMRHDTMEntity objUpdate = (MMRHDTMEntity)objCheck2;
                if (objUpdate.Verified)
                {
                    // Only the change-audit fields are stamped. ODTP_STATUS is copied from the
                    // entity like the other fields, so the caller's value is written as sent.
                    objUpdate.ZCHG_DATE = DateTime.Now;
                    objUpdate.ZCHG_USER = ZZLOGON_ID;

                    objUpdate.MM_NO = _Entity.MM_NO;
                    objUpdate.COMP_CODE = _Entity.COMP_CODE;
                    objUpdate.ODTP_STATUS = _Entity.ODTP_STATUS;
                    objUpdate.TRANS_CODE = _Entity.TRANS_CODE;
                    objUpdate.WH_CODE = _Entity.WH_CODE;
                    objUpdate.TRANS_DATE = _Entity.TRANS_DATE;
                    objUpdate.ODTP_CODE = _Entity.ODTP_CODE;
                    objUpdate.VEN_CODE = _Entity.VEN_CODE;
                    objUpdate.REFX_NO = _Entity.REFX_NO;
                    objUpdate.MM_ODTP_RMKS = _Entity.MM_ODTP_RMKS;
 
                    Trans.SaveChanges(objUpdate);

                    // Audit and security values are read back from the saved row, so the entity
                    // reflects what was stored.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objUpdate.ZADD_DATE);
                    _Entity.UZADD_USER = objUpdate.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objUpdate.ZCHG_DATE);
                    _Entity.UZCHG_USER = objUpdate.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objUpdate.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objUpdate.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objUpdate.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objUpdate.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objUpdate.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objUpdate.ZSECURITY_CODE6;
                    
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("MM_NO", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("MM_NO", "DataNotFd", ""));
            }
            return _Entity;
            #endregion
        }
        /// <summary>
        /// Removes a header and every MMRDTLM line with the same MM_NO. This happens only after a
        /// DELETE right check, a non-empty MM_NO, and the existence and posted checks.
        /// </summary>
        public UID08024AE Delete(UID08024AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID08024A", ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID08024A", "NotDeleteRight", ""));
                return _Entity;
            }
            #region Delete
            // Because ATVT_CODE is set to DELETE here, the existence and posted block below always
            // runs, and a missing or posted record throws rather than being collected.
            _Entity.ATVT_CODE = "DELETE";

            if (_Entity.MM_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("MM_NO", "DataMiss", ""));
                return _Entity;
            }
            if (_Entity.ATVT_CODE != "ADDNEW")
            {
                CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(MMRHDTMEntity));
                objCondition = objCriteria.NewCondition();
                objCondition.Equals("MM_NO", _Entity.MM_NO);
                EntityObject objCheck = Trans.RetrieveEntity(objCriteria);

                if (objCheck != null)
                {
                    MMRHDTMEntity mmrhdtm = (MMRHDTMEntity)objCheck;
                    if (mmrhdtm.ODTP_STATUS == "C")
                    {
                        throw new LogisticException("MM_NO", "Posted", _Entity.MM_NO);
                    }
                }
                else
                {
                    throw new LogisticException("MM_NO", "DataNotFd", _Entity.MM_NO);
                }

            }

            // A second read adds DeleteCondition. A null or unverified result collects DataNotFd,
            // and nothing is removed.
            objRetrieveEntity = new CriteriaRetrieve(typeof(MMRHDTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("MM_NO", _Entity.MM_NO);
            _DataPermission.DeleteCondition(objCondition);

            EntityObject objCheck2 = Trans.RetrieveEntity(objRetrieveEntity);
            if (objCheck2 != null)
            {
                if (objCheck2.Verified)
                {
                    // The header is deleted first. The detail lines are then read with no access
                    // condition, so every line carrying this MM_NO is deleted too; a header
                    // without lines only deletes the header.
                    Trans.DeleteEntity(objCheck2);
                    CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(MMRDTLMEntity));
                    objCondition = objCriteria.NewCondition();
                    objCondition.Equals("MM_NO", _Entity.MM_NO);
                    List<EntityObject> objSearchContainers = Trans.RetrieveEntitys(objCriteria);
                    for (Int32 i = 0; i < objSearchContainers.Count; i++)
                    {
                        MMRDTLMEntity objDTL = (MMRDTLMEntity)objSearchContainers[i];
                        Trans.DeleteEntity(objDTL);
                    }
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("MM_NO", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
                _Entity.Exceptions.Add(new LogisticException("MM_NO", "DataNotFd", ""));
            return _Entity;
            #endregion

        }
        /// <summary>
        /// Posts a header. It requires the UPDATE right, throws DataMiss for an empty MM_NO, throws
        /// DataNotFd when no header exists and throws Posted when the status is already C. It then
        /// saves status C on the header and pushes each detail line into ZZTRANTBM.
        /// </summary>
        public UID08024AE UserDefine(XEventArgs objEventArgs, UID08024AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID08024A", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID08024A", "NotUpdateRight", ""));
                return _Entity;
            }
            if (_Entity.MM_NO == "")
            {
                throw new LogisticException("MM_NO", "DataMiss", "");
            }
            // Update MMRHDTM
            CriteriaRetrieve objCriteriaRetrieveHEADER = new CriteriaRetrieve(typeof(MMRHDTMEntity));
            objCriteriaRetrieveHEADER.Top = 1;
            Condition objConditionHeader = objCriteriaRetrieveHEADER.NewCondition();
            objConditionHeader.Equals("MM_NO", _Entity.MM_NO);
            List<EntityObject> objRetrieveEntitysHeader = Trans.RetrieveEntitys(objCriteriaRetrieveHEADER);
            if (objRetrieveEntitysHeader == null || objRetrieveEntitysHeader.Count == 0)
            {
                throw new LogisticException("MM_NO", "DataNotFd", _Entity.MM_NO);
            }
            MMRHDTMEntity objUpdateHeader = (MMRHDTMEntity)objRetrieveEntitysHeader[0];
            if (objUpdateHeader.ODTP_STATUS=="C")
            {
                throw new LogisticException("MM_NO", "Posted", _Entity.MM_NO);
            }

            // The header status is saved through Trans before any detail is processed. With no
            // detail lines only the status changes, and the transaction code is never checked.
            objUpdateHeader.ODTP_STATUS = "C";
            Trans.SaveChanges(objUpdateHeader);
            
            CriteriaRetrieve objCriteriaRetrieveDETAIL = new CriteriaRetrieve(typeof(MMRDTLMEntity));
            objConditionHeader = objCriteriaRetrieveDETAIL.NewCondition();
            objConditionHeader.Equals("MM_NO", _Entity.MM_NO);
            List<EntityObject> objRetrieveEntitys = Trans.RetrieveEntitys(objCriteriaRetrieveDETAIL);
            ZZTrace.Debug(ZFILE_NAME,"UID08021A_POSTED.....11");
            for (Int32 i = 0; i < objRetrieveEntitys.Count; i++)
            {
                MMRDTLMEntity objDTL = (MMRDTLMEntity)objRetrieveEntitys[i];
                ZZTrace.Debug(ZFILE_NAME,"UID08021A_POSTED.....2");
                ZZTrace.Debug(ZFILE_NAME,objDTL.MM_DT);

                // The header's TRANS_CODE is looked up for each line. If it is missing, DataNotFd
                // is thrown on the first line, after the status change has already gone through
                // SaveChanges.
                CriteriaRetrieve objCriteria2Transcd = new CriteriaRetrieve(typeof(TRANCDMEntity));
                objConditionHeader = objCriteria2Transcd.NewCondition();
                objConditionHeader.Equals("TRANS_CODE", objUpdateHeader.TRANS_CODE);
                EntityObject objRetrieveEntity2 = Trans.RetrieveEntity(objCriteria2Transcd);
                TRANCDMEntity objTrans;
                if (objRetrieveEntity2 != null)
                {
                    objTrans = (TRANCDMEntity)objRetrieveEntity2;
                }
                else
                {
                    throw new LogisticException("TRANS_CODE", "DataNotFd", objUpdateHeader.TRANS_CODE);
                }

                // The header supplies the code, date and warehouse of the movement. The detail
                // line supplies the batch date and number, both quantities, the currency, rate and
                // price, the reference, the six user fields and the item.
                ZZTRANTBM objZZTRANTBM = new ZZTRANTBM();
                objZZTRANTBM.TRANS_CODE = objUpdateHeader.TRANS_CODE;
                objZZTRANTBM.TRANS_DATE = objUpdateHeader.TRANS_DATE;
                objZZTRANTBM.WH_CODE = objUpdateHeader.WH_CODE;
                objZZTRANTBM.ZZLOGON_ID = ZZLOGON_ID;
                objZZTRANTBM.ZZLiveBlock = base.ZZLiveBlock;
                objZZTRANTBM.UID_CODE = ZFILE_NAME;
                objZZTRANTBM.TRANS_TP_CODE = "MM";
                objZZTRANTBM.Trans = Trans;

                objZZTRANTBM.BAT_DT = objDTL.MM_DT;
                objZZTRANTBM.BAT_NO = objDTL.MM_NO;

                objZZTRANTBM.TRANS_QTY = objDTL.TRANS_QTY;
                objZZTRANTBM.TRANS_QTY2 = objDTL.TRANS_QTY2;

                objZZTRANTBM.CCY_CODE = objDTL.CCY_CODE;
                objZZTRANTBM.XCHG_RATE = objDTL.XCHG_RATE;
                objZZTRANTBM.UNIT_PRICE = objDTL.UNIT_PRICE;

                objZZTRANTBM.REFX_NO = objDTL.REFX_NO;
                objZZTRANTBM.TRANS_UDFX1 = objDTL.TRANS_UDFX1;
                objZZTRANTBM.TRANS_UDFX2 = objDTL.TRANS_UDFX2;
                objZZTRANTBM.TRANS_UDFX3 = objDTL.TRANS_UDFX3;
                objZZTRANTBM.TRANS_UDFX4 = objDTL.TRANS_UDFX4;
                objZZTRANTBM.TRANS_UDFX5 = objDTL.TRANS_UDFX5;
                objZZTRANTBM.TRANS_UDFX6 = objDTL.TRANS_UDFX6;
                objZZTRANTBM.ITEM_NO = objDTL.ITEM_NO;

                ZZTrace.Debug(ZFILE_NAME,"UID08021A_POSTED.....A");
                // SIGN_CODE D calls IncreaseTransaction; any other value, empty included, calls
                // DecreaseTransaction.
                if (objTrans.SIGN_CODE == "D")
                {
                    objZZTRANTBM.IncreaseTransaction();
                }
                else
                {
                    objZZTRANTBM.DecreaseTransaction();
                }
                ZZTrace.Debug(ZFILE_NAME,"UID08021A_POSTED.....B");
                ZZTrace.Debug(ZFILE_NAME,"UID08021A_POSTED.....B");

            }            
            ZZTrace.Debug(ZFILE_NAME,"UID08021A_POSTED.....");
            // Returns the entity unchanged; the posted status is not copied into
            // _Entity.ODTP_STATUS.
            return _Entity;
        }
    }
}
