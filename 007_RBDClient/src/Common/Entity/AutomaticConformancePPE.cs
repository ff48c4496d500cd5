/*
 * Tracks the room left in one PPE while participant packages are assigned to it. The room starts
 * at PPEAvalible, and each added package's ItemCount is subtracted from it.
 */
namespace RBD.Client.Common.Entity
{

    using System;
    using System.Collections.Generic;

    public class AutomaticConformancePPE
    {
        public AutomaticConformancePPE(PPEAutomaticEntity PPE) 
        {
            this.PPE = PPE;
            Overflow = PPE.PPEAvalible;
            participants = new List<ParticipantAutomaticEntity>();
        }

        readonly Object locker = new Object();

        // Состояние PPE на данный момент.
        public long Overflow { get; set; }

        // Назначенные участники
        public IList<ParticipantAutomaticEntity> participants { get; private set; }
         
        // Рассаживаемые
        public PPEAutomaticEntity PPE { get; private set; }
         
        // Проверка факта возможности "влезания" объекта в PPE
        public bool CanAppoint(ParticipantAutomaticEntity participantPackage)
        {
            // A package fits when its ItemCount does not exceed the remaining room, so an exact
            // fit is allowed.
            return participantPackage.ItemCount <= Overflow;
        }

        public void InsertAppoint(ParticipantAutomaticEntity participantPackage) 
        {
            // The check, the add and the subtract run under one lock so that concurrent inserts
            // cannot both pass the check. For example, 30 left and a package of 12 leave 18, while
            // a package larger than the remainder throws.
            lock (locker)
            {
                if (!CanAppoint(participantPackage))
                    throw new StackOverflowException("Перед вставкой участников, необходимо делать проверку на возможность вставки");

                participants.Add(participantPackage);
                Overflow -= participantPackage.ItemCount;
            }
        }
    }
}
