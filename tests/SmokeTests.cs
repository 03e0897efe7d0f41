using IxdeZo;
using IxdeZo.Data;

namespace Tests
{
    public class SmokeTests
    {
        [Fact]
        public void NewHeroAfterTheDataPhase()
        {
            TestGame.Load();
            HeroInfo hero = TestGame.NewHero();
            Assert.Equal("Tester", hero.UserHeroName);
        }
    }
}
