using System;
using System.Windows.Forms;

namespace BaseLib.DbMaintenance
{
    /// <summary>
    /// Обслуговування бази даних (для супервізора)
    /// </summary>
    public class DbMaintenanceForm : Form
    {
        public DbMaintenanceForm()
        {
            throw new NotImplementedException("DbMaintenanceForm: наступний етап");
        }
    }
}
