/*
 * Exam waves numbered 1 to 3, which the presenter casts to int.
 */
namespace RBD.Client.Forms.Controls.Planning
{
    public enum ExamWave
    {
        Early = 1,
        Main = 2,
        Addition = 3
    }
}
