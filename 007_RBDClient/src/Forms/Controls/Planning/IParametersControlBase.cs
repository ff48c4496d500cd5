/*
 * Contract for a control that computes its height as an int and can clear itself.
 */
namespace RBD.Client.Forms.Controls.Planning
{
    public interface IParametersControlBase
    {
        int CalculateHeight();

        void Clear();
    }
}
