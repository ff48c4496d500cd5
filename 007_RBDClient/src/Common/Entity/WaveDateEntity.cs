/*
 * Plain data holder pairing an id with a wave name and exam date text.
 */
using System;

namespace RBD.Client.Common.Entity
{
    public class WaveDateEntity
    {
        public int Id { get; set; }
        public String WaveName { get; set; }
        public String ExamDate { get; set; }
    }
}
