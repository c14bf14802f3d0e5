/*
 * Clears whole tables chosen by numeric codes: each code in act adds fixed DELETE statements to a
 * list, and the list goes to ExecuteSql in one call.
 */
using System.Collections.Generic;
namespace VelbeTix.DAL
{
    public class DALWeb
    {          
        /// <summary>
        /// 清除数据
        /// </summary>
        public bool Clear(List<int> act)
        {
            List<string> li = new List<string>();
            foreach (int v in act)
            {
                // Codes 1 to 4 are recognized and any other value adds nothing. A repeated code
                // adds its statements again, and an empty act passes an empty statement list.
                switch (v)
                {
                    case (1):
                        li.Add("delete from Ralnevik_RoomIn");
                        li.Add("delete from Ralnevik_RoomConsume");
                        break;
                    case (2):
                        li.Add("delete from Ralnevik_RoomOrder");
                        break;
                    case (3):
                        li.Add("delete from Ralnevik_ChangeUser");
                        break;
                    case (4):
                        li.Add("delete from Ralnevik_Room");
                        li.Add("delete from Ralnevik_RoomType");
                        break;
                }
            }
            return db.GetInstance().ExecuteSql(li);
        }
    }
}
