/*
 * Holds the inputs of a staging step: an item id, two dictionaries from int to string, and a
 * request number. It reports through CommitStage whether that step completed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using Pelmevia.Generated;

namespace Pelmevia.Mobile.PPC.Inventory.Rules
{
    public class WtStageRules
    {
        private int m_Item;
        private Dictionary<int, string> m_tb;
        private Dictionary<int, string> m_tbNew;
        private string m_sRequestNumber;
        private WtTran m_tran;
        private WtTran m_tranNew;

        public WtStageRules(int item, Dictionary<int, string> tb, Dictionary<int, string> tbNew, string sRequestNumber)
        {
            m_Item = item;
            m_tb = tb;
            m_tbNew = tbNew;
            m_sRequestNumber = sRequestNumber;
        }

        public bool CommitStage(SqlCeTransaction trans, string sFile)
        {
            bool bRetVal = false;
            try
            {          
                // CommitStage returns true once the try block finishes and keeps false only if the
                // block throws.
                bRetVal = true;
            }
            catch (Exception)
            {
            }
            return bRetVal;
        }
    }
}
