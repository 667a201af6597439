/*
 * Runs one insert through Class_SQL_Access and checks its success flag, its message, the inserted
 * row and that its connection is closed afterwards.
 */
using System;
using System.Linq;
using Xunit;

namespace BombTheBoats.Tests
{
    [Collection("game")]
    public class SqlAccessTests
    {
        [Fact]
        public void AStatementRunThroughTheReaderRunsOnceAndReportsSuccess()
        {
            Dialogs.Sql("delete from Games_Statistics where Stats_UserName = 'reader'");
            int open = Dialogs.OpenConnections();
            var access = new Class_SQL_Access("insert into Games_Statistics (Stats_Game_ID, Stats_UserName, Stats_GamesWon, Stats_GamesLost)" +
                                              " values ('BombBoats', 'reader', 1, 0)", null, false, true);
            access.Run_SQL_Statement();
            Assert.Null(access.My_SQL_Message);
            Assert.True(access.My_SQL_Success);
            Assert.Single(Dialogs.Sql("select * from Games_Statistics where Stats_UserName = 'reader'"));
            Assert.Equal(open, Dialogs.OpenConnections());

            // A second run of the same instance reports failure in My_SQL_Message, prefixed with
            // "SQL Class ERROR: ", instead of throwing.
            access.Run_SQL_Statement();
            Assert.False(access.My_SQL_Success);
            Assert.StartsWith("SQL Class ERROR: ", access.My_SQL_Message);
        }
    }
}
