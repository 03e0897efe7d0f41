using System.Collections.Generic;

namespace IxdeZo.DataInterface
{
    /// <summary>
    /// The fight's rules as the scene sees them: the role data for each kind of fight, and the
    /// outcome of hits and skills (RoleDataManager; FakeRoleLogic in tests).
    /// </summary>
    public interface IRoleManagerLogic
    {
        IRoleBehaviorData GiveMeAHero();
        List<IRoleBehaviorData> GiveMeFriendHero();
        List<IRoleBehaviorData> GiveMeSomeMonster();
        List<IRoleBehaviorData> GiveMeBoss();
        List<IRoleBehaviorData> GiveMeDungeonBoss();
        List<IRoleBehaviorData> GiveMePVPEnemey();
        List<IRoleBehaviorData> GiveMeSomeSecretMonster();
        List<IRoleBehaviorData> GiveMeSecretBoss();
        List<IRoleBehaviorData> GiveMeGuildBoss();
        List<IRoleBehaviorData> GiveMeWorldBoss();
        List<IRoleBehaviorData> GiveMeCoinMonster();
        List<IRoleBehaviorData> GiveMeExpMonster();

        void ProcessHit(HitMessage hitMessage);
        void ProcessSkillSelf(SkillMessage skillMessage);
        void ProcessSkillHit(SkillMessage skillMessage);
    }
}
