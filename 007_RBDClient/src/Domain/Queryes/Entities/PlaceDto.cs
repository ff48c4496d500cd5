/*
 * Internal row and column pair, visible only inside its assembly, with no link to an auditorium or
 * place id.
 */
namespace RBD.Client.Domain.Queryes.Entities
{
    internal class PlaceDto
    {
        private int _row;
        private int _col;

        public int Row
        {
            get{return _row;}
            set{_row = value;}
        }
        public int Col
        {
            get { return _col; }
            set { _col = value; }
        }
    }
}
