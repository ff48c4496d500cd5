/*
 * Check delegate returning a message string and reporting failure through its out flag.
 */
namespace RBD.Client.Forms.Controls.MVP
{
    public delegate string CheckMethodHandler(out bool haserror);
}
