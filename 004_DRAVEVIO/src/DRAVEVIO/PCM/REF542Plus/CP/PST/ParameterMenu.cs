/*
 * Parameter model of the parameter setting tool (PST): one menu of a function's menu tree, as
 * MenuBuilder reads it from the function's description file.
 */
using System;
using System.Collections.Generic;
using DRAVEVIO.PCM.PCMInterfaces.Data.ParameterDataServer;

namespace DRAVEVIO.PCM.REF542Plus.CP.PST
{
    /// <summary>
    /// A menu: its caption, the parameter it shows (if any) and its sub-menus.
    /// </summary>
    public class ParameterMenu : IParameterMenu
    {
        #region Members

        private string _caption;
        private string _link;
        private List<ParameterMenu> _menus = new List<ParameterMenu>();

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="caption">Caption of the menu.</param>
        /// <param name="link">Identifier of the parameter the menu shows, or null.</param>
        public ParameterMenu(string caption, string link)
        {
            _caption = caption;
            _link = link;
        }

        #region Properties

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        /// <summary>
        /// Identifier of the parameter the menu shows, or null.
        /// </summary>
        public string Link
        {
            get { return _link; }
        }

        public List<ParameterMenu> Menus
        {
            get { return _menus; }
        }

        #endregion
    }
}
