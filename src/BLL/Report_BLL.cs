/*
 * Runs caller-supplied SQL text through GetData.GetDataSet and returns the resulting DataSet.
 */
using QLLinhKien.DAL;
using System.Data;

namespace QLLinhKien.BLL
{
    class Report_BLL
    {
        GetData getData = new GetData();
        Utility util = new Utility();
        DataSet ds = new DataSet();

        public DataSet load(string sql)
        {
            ds = getData.GetDataSet(sql);
            return ds;
        }
    }
}
