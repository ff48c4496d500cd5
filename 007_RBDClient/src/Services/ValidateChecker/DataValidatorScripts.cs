namespace RBD.Client.Services.ValidateChecker
{
    /// <summary>
    /// Repair scripts of the data check.
    /// </summary>
    public static partial class DataValidatorScripts
    {
        /// <summary>
        /// Gives every participant without a code (empty or "0") a new one, as
        /// RbdParticipants.GenerateAuthCode does: 12 random digits, the first not 0, made again
        /// while another live participant holds the same code, at most eleven times. T-SQL: it
        /// runs on the regional centre's server (RbdParticipants.CorrectAuthCodeByStoredProcedure).
        /// </summary>
        public static readonly string MassGenerateParticipantCodes = @"
            DECLARE @ids TABLE (ParticipantID UNIQUEIDENTIFIER PRIMARY KEY);
            DECLARE @try INT;
            INSERT INTO @ids (ParticipantID)
                SELECT ParticipantID FROM rbd_Participants
                WHERE COALESCE(ParticipantCode, '') = '' OR ParticipantCode = '0';
            SET @try = 0;
            WHILE @try < 11 AND EXISTS (SELECT 1 FROM @ids)
            BEGIN
                UPDATE p SET ParticipantCode =
                        CAST(1 + ABS(CHECKSUM(NEWID())) % 9 AS VARCHAR(1))
                        + RIGHT('000000' + CAST(ABS(CHECKSUM(NEWID())) % 1000000 AS VARCHAR(6)), 6)
                        + RIGHT('00000' + CAST(ABS(CHECKSUM(NEWID())) % 100000 AS VARCHAR(5)), 5)
                FROM rbd_Participants p JOIN @ids i ON i.ParticipantID = p.ParticipantID;
                DELETE i FROM @ids i JOIN rbd_Participants p ON p.ParticipantID = i.ParticipantID
                WHERE NOT EXISTS (SELECT 1 FROM rbd_Participants o
                                  WHERE o.ParticipantCode = p.ParticipantCode
                                    AND o.ParticipantID <> p.ParticipantID AND o.DeleteType = 0);
                SET @try = @try + 1;
            END";
    }
}
