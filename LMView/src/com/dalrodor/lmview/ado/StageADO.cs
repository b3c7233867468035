using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using com.dalrodor.databaseutil;
using System.Collections;

namespace com.dalrodor.lmview.ado
{
    /// <summary>
    /// Reads the stage lookup table.
    /// </summary>
    class StageADO
    {
        /// <summary>
        /// This fuction will return a list of all stages.       
        /// </summary>
        /// <returns>return a list of all stages
        /// </returns>
        public List<Stage> GetAllStages()
        {
            // Rows come back in whatever order the database returns them, since the query has no
            // ORDER BY.
            List<Stage> lstStage = new List<Stage>();

            Database objDatabase = AppDatabase.GetInstance();
            String selectQuery = "SELECT * FROM lmview_stage;";
            DataTable objDt = objDatabase.GetDataTable(selectQuery, new SortedList());
            StageADO objStageADO = new StageADO();
            for (int i = 0; i < objDt.Rows.Count; i++)
            {
                int new_stage_id = Convert.ToInt32(objDt.Rows[i]["stage_id"]);
                lstStage.Add(objStageADO.GetStageDataTableRow(objDt.Rows[i]));
            }
            objDt.Clear();
            return lstStage;

        }

        /// <summary>
        /// This fuction will create a stage from DataTable Row.
        /// </summary>
        /// <param name="objDataRow">this is a DataTable Row</param>
        /// <returns>return a stage.
        /// </returns>
        private Stage GetStageDataTableRow(DataRow objDataRow)
        {
            Stage objStage = new Stage();
            objStage.stage_id = Convert.ToInt32(objDataRow["stage_id"]);
            objStage.stage_name = Convert.ToString(objDataRow["stage_name"]);
            return objStage;
        } 
    }
    
}
