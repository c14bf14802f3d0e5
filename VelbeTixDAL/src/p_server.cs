/*
 * Handles one HTTP request that reads, appends, removes or replaces comma-separated permission
 * lists for groups and users. req reads the request parameters, then dispatches on "action" and,
 * for saves, on "info": "cancel" removes the listed ids, "append" adds the ids not yet present,
 * and "modify" overwrites the whole list. The lists are stored as strings in PermissionsOfGroupR2
 * (POfBasic per group), PermissionsOfUserR2 (POfBasic and POfAdmin per user) and
 * PermissionsOfUserG2 (POfGroup per user). Each save method collects its SQL statements in a list
 * and runs them in a single ExecuteSql call, and every handler writes its result into one shared
 * StringBuilder, which req sends as the whole response body.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using VelbeTix.Utils;
using VelbeTix.Model;
using VelbeTix.DBUtility;
using VelbeTix;
using System.Collections.Generic;
using System.Text;

namespace VelbeTix.DAL
{
	/// <summary>
	/// 权限管理类
	/// </summary>
	public class p_server
	{
		/// <summary>
		/// Entry point for the request. An unknown action or info value writes nothing, so the
		/// client receives an empty body.
		/// </summary>
		public void req()
		{
			string action = Utils.Utils.Request("action");
			string groupId = Utils.Utils.Request("groupid");//客户端传过来的参数 表示组id 是以组id为主还是用户为id为主不一样
			string userId = Utils.Utils.Request("userid");
			string info = Utils.Utils.Request("info");
			string data = Utils.Utils.Request("data");
            string admin = Utils.Utils.Request("admin");
			string isAdmin = Utils.Utils.Request("isadmin");
			bool boolIsAdmin = false;

            StringBuilder sb = new StringBuilder();
			switch(action)
			{
				case "savegroup":
					// An empty groupid skips the save entirely and leaves sb empty, rather than
					// reporting "fail".
					if(groupId!="")
					{
						switch(info)
						{
							case "cancel":
								savegroup_0(sb,groupId,data);
								break;
							case "append":
								savegroup_1(sb, groupId,data);
								break;
							case "modify":
								savegroup_2(sb, groupId,data);
								break;
							default:
								break;
						}
					}
					break;
				case "saveuser":
					if(userId != "")
					{
						switch(info)
						{
							case "cancel":
                                saveuser_0(sb, userId, data, admin);
								break;
							case "append":
                                saveuser_1(sb, userId, data, admin);
								break;
							case "modify":
                                saveuser_2(sb, userId, data, admin);
								break;
							default:
								break;
						}
					}
					break;
				// Of the three save actions, only this one reports "argerror" when userid is
				// empty; groupid is passed on without being checked.
				case "saveusergroup":
					if(userId != "")
					{
						switch(info)
						{
							case "cancel":
								saveusergroup_0(sb,userId,groupId);
								break;
							case "append":
								saveusergroup_1(sb,userId,groupId);
								break;
							case "modify":
								saveusergroup_2(sb,userId,groupId);
								break;
							default:
								break;
						}
					}
					else
					{
                        Utils.Utils.WriteValue(sb, "argerror");
					}
					break;
				case "getgrouplist":
					getgrouplist(sb, groupId);
					break;
				case "getuserlist":
					getuserlist(sb, userId);
					break;
				case "getinfolist":
					getinfolist(sb, isAdmin);
					break;
				case "getusergrouplist":
					if(userId != "")
					{
						getusergrouplist(sb, userId);
					}
					break;
				default:
					break;
			}
            // Everything the handlers wrote into sb is sent as the response at this point.
            HttpContext.Current.Response.Write(sb.ToString());
            // Response.End stops all further processing of the request (in classic ASP.NET it does
            // this by throwing ThreadAbortException), so nothing placed after this call in req or
            // its caller runs.
            HttpContext.Current.Response.End();
		}

		/// <summary>
		/// True only when the value is non-null and its trimmed form parses as an Int32. For
		/// example, " 12" passes, "12a" fails, and "99999999999" fails because it overflows. Ids
		/// are only concatenated into SQL after passing this check.
		/// </summary>
		private static bool IsId(string value)
		{
			int id;
			return value != null && int.TryParse(value.Trim(), out id);
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' SQL literal, for example
		/// a'b becomes a''b; null becomes "".
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		#region saveGroup
		/// <summary>
		/// For each valid group id that already has a row, rebuilds POfBasic keeping only the
		/// entries absent from data; groups with no row are skipped. Worked example: stored
		/// "1,2,3," with data "2" gives "1,3,". Matching is exact string equality, so " 2" does not
		/// remove "2"; the result is either empty or ends with a comma.
		/// </summary>
		private void savegroup_0(StringBuilder sb, string groupid, string data)
		{
			List<string> sqlStrings = new List<string>();
			string[] sTr = groupid.Split(',');
			string[] pids = data.Split(',');
			foreach(string sValue in sTr)
			{
				if(sValue.Trim() != "" && IsId(sValue))
				{
					// Only the first row is read, but the update below targets every row with this
					// POfGroupId.
					DataTable dt = db.GetInstance().DataTable("select Top 1 POfBasic from PermissionsOfGroupR2 where POfGroupId=" + sValue + "");
					if(dt.Rows.Count > 0)
					{
						string s = dt.Rows[0][0].ToString();
						string[] d = s.Split(',');
						string n = "";
						foreach(string r in d)
						{
							if(r.Trim() != "")
							{
								bool ret = false;
								foreach(string c in pids)
								{
									if(c.Trim() != "")
									{
										if(r == c)
										{
											ret = true;
										}
									}
								}
								if(!ret)
								{
									n += (r + ",");
								}
							}
						}
						s = n;
						sqlStrings.Add("update PermissionsOfGroupR2 set POfBasic='" + SqlText(s) + "' where POfGroupId=" + sValue + "");
					}
				}
			}
			if(db.GetInstance().ExecuteSql(sqlStrings))
			{
				Utils.Utils.WriteValue(sb, "success");
			}
			else
			{
				Utils.Utils.WriteValue(sb, "fail");
			}
		}

		/// <summary>
		/// Adds the ids in data to each group's POfBasic. A group with no row gets a new row
		/// holding data exactly as sent; otherwise each non-empty id missing from the stored list
		/// is appended. Worked example: stored "1,2," with data "2,5" gives "1,2,5,".
		/// </summary>
		private void savegroup_1(StringBuilder sb, string groupid, string data)
		{
			List<string> sqlStrings = new List<string>();
			string[] sTr = groupid.Split(',');
			string[] pids = data.Split(',');
			// The next free id is read once, before any statement runs, and then incremented for
			// each insert. For example, with a current maximum of 7, two new groups get ids 8 and
			// 9 within this request.
			int maxid = db.GetInstance().GetMaxID("POfId", "PermissionsOfGroupR2")+1;
			foreach(string sValue in sTr)
			{
				if(sValue.Trim() != "" && IsId(sValue))
				{
					DataTable dt1 = db.GetInstance().DataTable("select Top 1 POfBasic from PermissionsOfGroupR2 where POfGroupId=" + sValue + "");
					if(dt1.Rows.Count <= 0)
					{
						sqlStrings.Add("insert into PermissionsOfGroupR2(POfId,POfGroupId,POfBasic) values(" + maxid + "," + sValue + ",'" + SqlText(data) + "')");
						maxid++;
					}
					else
					{
						string s = dt1.Rows[0][0].ToString();
						string[] d = s.Split(',');
						string n = "";
						foreach(string r in pids)
						{
							if(r.Trim() != "")
							{
								bool ret = false;
								foreach(string c in d)
								{
									if(c.Trim() != "")
									{
										if(r == c)
										{
											ret = true;
										}
									}
								}
								if(!ret)
								{
									n += (r + ",");
								}
							}
						}
						// The new ids are appended directly after the stored text, with no
						// separator added between them.
						s = s + n;
						sqlStrings.Add("update PermissionsOfGroupR2 set POfBasic='" + SqlText(s) + "' where POfGroupId=" + sValue + "");
					}
				}
			}
			if(db.GetInstance().ExecuteSql(sqlStrings))
			{
				Utils.Utils.WriteValue(sb, "success");
			}
			else
			{
				Utils.Utils.WriteValue(sb, "fail");
			}
		}

		/// <summary>
		/// Replaces POfBasic with data for every valid group id, inserting a row when the count
		/// query finds none. Unlike cancel and append, it does no merging or removal.
		/// </summary>
		private void savegroup_2(StringBuilder sb, string groupid, string data)
		{
			List<string> sqlStrings = new List<string>();
			string[] sTr = groupid.Split(',');
			string[] pids = data.Split(',');
			int maxid = db.GetInstance().GetMaxID("POfId", "PermissionsOfGroupR2")+1;
			foreach(string sValue in sTr)
			{
				if(sValue.Trim() != "" && IsId(sValue))
				{
					int gc = Convert.ToInt32(db.GetInstance().Scalar("select count(1) from PermissionsOfGroupR2 where POfGroupId=" + sValue + ""));
					if(gc > 0)
					{
						sqlStrings.Add("update PermissionsOfGroupR2 set POfBasic='" + SqlText(data) + "' where POfGroupId=" + sValue + "");
					}
					else
					{
						sqlStrings.Add("insert into PermissionsOfGroupR2(POfId,POfGroupId,POfBasic) values(" + maxid + "," + sValue + ",'" + SqlText(data) + "')");
						maxid++;
					}
				}
			}
			if(db.GetInstance().ExecuteSql(sqlStrings))
			{
				Utils.Utils.WriteValue(sb, "success");
			}
			else
			{
				Utils.Utils.WriteValue(sb, "fail");
			}
		}
		#endregion

		#region saveuser
		/// <summary>
		/// Same removal as savegroup_0, but applied to two columns independently: ids in data are
		/// removed from POfBasic and ids in admin from POfAdmin. Users with no row are skipped.
		/// </summary>
		private void saveuser_0(StringBuilder sb, string userid, string data, string admin)
		{
			List<string> sqlStrings = new List<string>();
			string[] sTr = userid.Split(',');
			string[] pids = data.Split(',');
            string[] admins = admin.Split(',');
			foreach(string sValue in sTr)
			{
				if(sValue.Trim() != "" && IsId(sValue))
				{
                    DataTable dt = db.GetInstance().DataTable("select Top 1 POfBasic,POfAdmin from PermissionsOfUserR2 where POfUserId=" + sValue + "");
					if(dt.Rows.Count > 0)
					{
						string b = "";
						string a = "";
						bool ret = false;
						string s = dt.Rows[0]["POfBasic"].ToString();
						string n = "";
						string[] d = s.Split(',');
						foreach(string r in d)
						{
							if(r.Trim() != "")
							{
								// ret is reset for each stored entry, so a match on an earlier
								// entry does not carry over to the next one.
								ret = false;
								foreach(string c in pids)
								{
									if(c.Trim() != "")
									{
										if(r == c)
										{
											ret = true;
										}
									}
								}
								if(!ret)
								{
									n += (r + ",");
								}
							}
						}
						b = n;
						ret = false;
						s = dt.Rows[0]["POfAdmin"].ToString();
						n = "";
						d = s.Split(',');
						foreach(string r in d)
						{
							if(r.Trim() != "")
							{
								ret = false;
                                foreach (string c in admins)
								{
									if(c.Trim() != "")
									{
										if(r == c)
										{
											ret = true;
										}
									}
								}
								if(!ret)
								{
									n += (r + ",");
								}
							}
						}
						a = n;
                        sqlStrings.Add("update PermissionsOfUserR2 set POfBasic='" + SqlText(b) + "',POfAdmin='"+SqlText(a)+"' where POfUserId=" + sValue + "");
					}
				}
			}
			if(db.GetInstance().ExecuteSql(sqlStrings))
			{
				Utils.Utils.WriteValue(sb, "success");
			}
			else
			{
				Utils.Utils.WriteValue(sb, "fail");
			}
		}

        /// <summary>
        /// Append version for users. A user with no row gets data and admin stored exactly as sent;
        /// otherwise ids missing from POfBasic and POfAdmin are appended to each column separately.
        /// Worked example: POfAdmin "4," with admin "4,6" gives "4,6,".
        /// </summary>
        private void saveuser_1(StringBuilder sb, string userid, string data, string admin)
		{
			List<string> sqlStrings = new List<string>();
			string[] sTr = userid.Split(',');
			string[] pids = data.Split(',');
            string[] admins = admin.Split(',');
			int maxid = db.GetInstance().GetMaxID("POfId", "PermissionsOfUserR2")+1;
			foreach(string sValue in sTr)
			{
				if(sValue.Trim() != "" && IsId(sValue))
				{
                    DataTable dt1 = db.GetInstance().DataTable("select Top 1 POfBasic,POfAdmin from PermissionsOfUserR2 where POfUserId=" + sValue + "");
					if(dt1.Rows.Count <= 0)
					{
                        sqlStrings.Add("insert into PermissionsOfUserR2(POfId,POfUserId,POfBasic,POfAdmin) values(" + maxid + "," + sValue + ",'" + SqlText(data) + "','" + SqlText(admin) + "')");
						maxid++;
					}
					else
					{
                        string b = "";
						string a = "";
						bool ret = false;
						string s = dt1.Rows[0]["POfBasic"].ToString();
						string n = "";
						string[] d = s.Split(',');
						foreach(string r in pids)
						{
							if(r.Trim() != "")
							{
								ret = false;
								foreach(string c in d)
								{
									if(c.Trim() != "")
									{
										if(r == c)
										{
											ret = true;
										}
									}
								}
								if(!ret)
								{
									n += (r + ",");
								}
							}
						}
                        b = s+n;
						ret = false;
						s = dt1.Rows[0]["POfAdmin"].ToString();
						n = "";
						d = s.Split(',');
                        foreach (string r in admins)
						{
							if(r.Trim() != "")
							{
								ret = false;
								foreach(string c in d)
								{
									if(c.Trim() != "")
									{
										if(r == c)
										{
											ret = true;
										}
									}
								}
								if(!ret)
								{
									n += (r + ",");
								}
							}
						}
						a = s+n;

						sqlStrings.Add("update PermissionsOfUserR2 set POfBasic='" + SqlText(b) + "',POfAdmin='"+SqlText(a)+"' where POfUserId=" + sValue + "");
					}
				}
			}
			if(db.GetInstance().ExecuteSql(sqlStrings))
			{
				Utils.Utils.WriteValue(sb, "success");
			}
			else
			{
				Utils.Utils.WriteValue(sb, "fail");
			}
		}

        /// <summary>
        /// Overwrites both POfBasic and POfAdmin with data and admin for each valid user id,
        /// inserting a row when none exists.
        /// </summary>
        private void saveuser_2(StringBuilder sb, string userid, string data, string admin)
		{
			List<string> sqlStrings = new List<string>();
			string[] sTr = userid.Split(',');
			string[] pids = data.Split(',');
            string[] admins = admin.Split(',');
			int maxid = db.GetInstance().GetMaxID("POfId", "PermissionsOfUserR2")+1;
			foreach(string sValue in sTr)
			{
				if(sValue.Trim() != "" && IsId(sValue))
				{
					int gc = Convert.ToInt32(db.GetInstance().Scalar("select count(1) from PermissionsOfUserR2 where POfUserId=" + sValue + ""));
					if(gc > 0)
					{
						sqlStrings.Add("update PermissionsOfUserR2 set POfBasic='" + SqlText(data) + "',POfAdmin='"+SqlText(admin)+"' where POfUserId=" + sValue + "");
					}
					else
					{ 
                        sqlStrings.Add("insert into PermissionsOfUserR2(POfId,POfUserId,POfBasic,POfAdmin) values(" + maxid + "," + sValue + ",'" + SqlText(data) + "','"+SqlText(admin)+"')");
						maxid++;
					}
				}
			}
			if(db.GetInstance().ExecuteSql(sqlStrings))
			{
				Utils.Utils.WriteValue(sb, "success");
			}
			else
			{
				Utils.Utils.WriteValue(sb, "fail");
			}
		}
		#endregion

		#region saveusergroup
		/// <summary>
		/// Removes the group ids in groupid from each user's POfGroup list. Here groupid plays the
		/// role that data plays in the permission methods; users with no row are skipped.
		/// </summary>
		private void saveusergroup_0(StringBuilder sb, string userid,string groupid)
		{
			List<string> sqlStrings = new List<string>();
			string[] sTr = userid.Split(',');
			string[] pids = groupid.Split(',');
			foreach(string sValue in sTr)
			{
				if(sValue.Trim() != "" && IsId(sValue))
				{
					DataTable dt = db.GetInstance().DataTable("select Top 1 POfGroup from PermissionsOfUserG2 where POfUserId=" + sValue + "");
					if(dt.Rows.Count > 0)
					{
						string s = dt.Rows[0][0].ToString();
						string[] d = s.Split(',');
						string n = "";
						foreach(string r in d)
						{
							if(r.Trim() != "")
							{
								bool ret = false;
								foreach(string c in pids)
								{
									if(c.Trim() != "")
									{
										if(r == c)
										{
											ret = true;
										}
									}
								}
								if(!ret)
								{
									n += (r + ",");
								}
							}
						}
						s = n;
						sqlStrings.Add("update PermissionsOfUserG2 set POfGroup='" + SqlText(s) + "' where POfUserId=" + sValue + "");
					}
				}
			}
			if(db.GetInstance().ExecuteSql(sqlStrings))
			{
				Utils.Utils.WriteValue(sb, "success");
			}
			else
			{
				Utils.Utils.WriteValue(sb, "fail");
			}
		}

		/// <summary>
		/// Adds group ids to each user's POfGroup. A missing row is created with groupid stored
		/// exactly as sent; otherwise only ids not already listed are appended, e.g. stored "3,"
		/// with groupid "3,8" gives "3,8,".
		/// </summary>
		private void saveusergroup_1(StringBuilder sb, string userid,string groupid)
		{
			List<string> sqlStrings = new List<string>();
			string[] sTr = userid.Split(',');
			string[] pids = groupid.Split(',');
			// Same once-then-increment id allocation as savegroup_1, applied to
			// PermissionsOfUserG2.
			int maxid = db.GetInstance().GetMaxID("POfId", "PermissionsOfUserG2")+1;
			foreach(string sValue in sTr)
			{
				if(sValue.Trim() != "" && IsId(sValue))
				{
					DataTable dt1 = db.GetInstance().DataTable("select Top 1 POfGroup from PermissionsOfUserG2 where POfUserId=" + sValue + "");
					if(dt1.Rows.Count <= 0)
					{
						sqlStrings.Add("insert into PermissionsOfUserG2(POfId,POfUserId,POfGroup) values(" + maxid + "," + sValue + ",'" + SqlText(groupid) + "')");
						maxid++;
					}
					else
					{
						string s = dt1.Rows[0][0].ToString();
						string[] d = s.Split(',');
						string n = "";
						foreach(string r in pids)
						{
							if(r.Trim() != "")
							{
								bool ret = false;
								foreach(string c in d)
								{
									if(c.Trim() != "")
									{
										if(r == c)
										{
											ret = true;
										}
									}
								}
								if(!ret)
								{
									n += (r + ",");
								}
							}
						}
						s = s + n;
						sqlStrings.Add("update PermissionsOfUserG2 set POfGroup='" + SqlText(s) + "' where POfUserId=" + sValue + "");
					}
				}
			}
			if(db.GetInstance().ExecuteSql(sqlStrings))
			{
				Utils.Utils.WriteValue(sb, "success");
			}
			else
			{
				Utils.Utils.WriteValue(sb, "fail");
			}
		}

		/// <summary>
		/// Replaces each user's POfGroup with groupid, inserting a row when the count query finds
		/// none.
		/// </summary>
		private void saveusergroup_2(StringBuilder sb, string userid, string groupid)
		{
			List<string> sqlStrings = new List<string>();
			string[] sTr = userid.Split(',');
			string[] pids = groupid.Split(',');
			int maxid = db.GetInstance().GetMaxID("POfId", "PermissionsOfUserG2")+1;
			foreach(string sValue in sTr)
			{
				if(sValue.Trim() != "" && IsId(sValue))
				{
					int gc = Convert.ToInt32(db.GetInstance().Scalar("select count(1) from PermissionsOfUserG2 where POfUserId=" + sValue + ""));
					if(gc > 0)
					{
						sqlStrings.Add("update PermissionsOfUserG2 set POfGroup='" + SqlText(groupid) + "' where POfUserId=" + sValue + "");
					}
					else
					{ 
                        sqlStrings.Add("insert into PermissionsOfUserG2(POfId,POfUserId,POfGroup) values(" + maxid + "," + sValue + ",'" + SqlText(groupid) + "')");
						maxid++;
					}
				}
			}
			if(db.GetInstance().ExecuteSql(sqlStrings))
			{
				Utils.Utils.WriteValue(sb, "success");
			}
			else
			{
				Utils.Utils.WriteValue(sb, "fail");
			}
		}
		#endregion

		#region getinfolist

		private void getinfolist(StringBuilder sb ,string isadmin)
		{
			// Only the exact text "true" enables the flag; "True" or "1" count as false.
			bool boolIsAdmin = (isadmin == "true" ? true : false);
			Utils.Utils.WriteValue(sb, Permissions.Init("", "", boolIsAdmin));
		}

		#endregion

		#region getgrouplist

		/// <summary>
		/// With no groupid, writes the full group table (name, short name with null mapped to '',
		/// and id), sorted by name. Table and column names come from Config. With a groupid, writes
		/// what Permissions.Init returns for that group, passing false as the third argument.
		/// </summary>
		private void getgrouplist(StringBuilder sb, string groupid)
		{
			if(groupid == "")
			{
                DataTable dt = db.GetInstance().DataTable("select " + Config.GroupName_S + " As GroupName_S,isnull(" + Config.GroupShortName_S + ",'') As GroupShortName_S," + Config.GroupId_S + " As GroupId_S from " + Config.Group_S + " Order By " + Config.GroupName_S + " Asc ");
				Utils.Utils.WriteValue(sb,dt);
			}
			else
			{
				Utils.Utils.WriteValue(sb, Permissions.Init(groupid, "", false));
			}
		}
		#endregion
			
		#region getuserlist

		/// <summary>
		/// Mirrors getgrouplist for users, except that the Permissions.Init call passes the user id
		/// and true as the third argument.
		/// </summary>
		private void getuserlist(StringBuilder sb, string userid)
		{
			if(userid == "")
			{
                DataTable dt = db.GetInstance().DataTable("select " + Config.UserName_S + " As UserName_S,isnull("+Config.UserShortName_S+",'') As UserShortName_S ," + Config.UserId_S + " As UserId_S  from " + Config.User_S + " Order By " + Config.UserName_S + " Asc");
				Utils.Utils.WriteValue(sb, dt);
			}
			else
			{
				Utils.Utils.WriteValue(sb, Permissions.Init("", userid, true));
			}
		}
		#endregion

		#region getusergrouplist
		/// <summary>
		/// Writes the names of the user's groups, each followed by "、". Worked example: POfGroup
		/// "3,5," where groups 3 and 5 are named A and B gives "A、B、". A non-numeric userid gives
		/// "" without any query, and ids with no matching group row are skipped.
		/// </summary>
		private void getusergrouplist(StringBuilder sb, string userid)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select Top 1 POfGroup from PermissionsOfUserG2 Where POfUserId=" + userid + "");
			DataRow dr = IsId(userid) ? db.GetInstance().DataRow(strSql.ToString()) : null;
			string gName = "";
			if(dr != null)
			{
				string sValue = dr[0].ToString();
				string[] sTr = sValue.Split(',');
				foreach(string s in sTr)
				{
					if(s.Trim() != "" && IsId(s))
					{
						strSql = new StringBuilder();
                        strSql.Append("select Top 1 " + Config.GroupName_S + " from " + Config.Group_S + " Where " + Config.GroupId_S + "=" + s + "");
						DataRow drg = db.GetInstance().DataRow(strSql.ToString());
						if(drg != null)
						{
							gName += drg[0].ToString() + "、";
						}
					}
				}
			}
			Utils.Utils.WriteValue(sb, gName);
		}
		#endregion
        #region Delete Otherfunction
        /// <summary>
        /// Adds two SQL statements to t: one deleting the user's group-membership rows from
        /// PermissionsOfUserG2, and one deleting the user's permission rows from
        /// PermissionsOfUserR2. Because UserId is an int, the concatenation can only produce a
        /// number.
        /// </summary>
        public static void Delete(ref SubTables t, int UserId)
        {
            t.Add(SubDbType.SqlText, "Delete from PermissionsOfUserG2 Where POfUserId=" + UserId + "", new SubFields(), "");
            t.Add(SubDbType.SqlText, "Delete from PermissionsOfUserR2 Where POfUserId=" + UserId + "", new SubFields(), "");
        }
        #endregion
	}
}
