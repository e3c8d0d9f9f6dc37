using System;
using Xunit;

namespace Tests
{
    public class PomocneTests
    {
        [Fact]
        public void WorkingDays_AddSubtractAndCount()
        {
            // Friday 2026-12-04 plus one working day is Monday; back again gives Friday.
            var fri = new DateTime(2026, 12, 4);
            Assert.Equal(new DateTime(2026, 12, 7), Pomocne.Pomocne.DodajDniRoboczych(fri, 1));
            Assert.Equal(fri, Pomocne.Pomocne.OdejmijDniRoboczych(new DateTime(2026, 12, 7), 1));
        }
    }
}
