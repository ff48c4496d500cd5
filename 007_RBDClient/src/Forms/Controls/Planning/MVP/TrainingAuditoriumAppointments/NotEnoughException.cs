/*
 * Exception type that only passes its message on to the base Exception constructor.
 */
using System;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class NotEnoughException : Exception
    {
        public NotEnoughException(string message)
            :base(message)
        {

        }
    }
}
