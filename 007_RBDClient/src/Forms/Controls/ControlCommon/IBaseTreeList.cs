/*
 * Tree-list operations that each take the calling Form, with overloads for Insert and for Update
 * by name or by count.
 */
using System;
using System.Windows.Forms;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public interface IBaseTreeList
    {
        void Update(Form caller, String Name, int schoolCount);
        void Insert(Form caller);
        void Insert(Form caller,bool flag);
        
        void Delete(Form caller);
        void Update(Form caller,int count, bool flag);
    }
}
