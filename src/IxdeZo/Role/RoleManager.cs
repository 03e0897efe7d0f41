using System.Collections.Generic;
using IxdeZo.Data;
using IxdeZo.DataInterface;
using IxdeZo.Map.FileMap;
using UnityEngine;
using XLua;

namespace IxdeZo.Role
{
    /// <summary>
    /// The roles and pets on the scene: creates them from RoleLib's pooled models (keyed by the
    /// role's name, "Pet_&lt;id&gt;" for pets), keeps the lists of heroes and monsters, answers the
    /// range and team questions of the AI and the fight rules, and gives the models back to the
    /// pool when they are recycled.
    /// </summary>
    [LuaCallCSharp]
    public class RoleManager : Singleton<RoleManager>
    {
        private readonly List<RoleCpt> roles = new List<RoleCpt>();
        private readonly List<PetCpt> pets = new List<PetCpt>();

        public RoleManager()
        {
        }

        /// <summary>Every role on the scene, living or dead, ghosts included.</summary>
        public List<RoleCpt> AllRoles
        {
            get { return roles; }
        }

        /// <summary>The player's own hero.</summary>
        public RoleCpt Me
        {
            get { return MyHero(); }
        }

        #region create / recycle

        /// <summary>
        /// Puts a role of its own side on the scene: heroes and ghosts by the player's side, the
        /// rest (summons, monsters) as enemies.
        /// </summary>
        public GameObject CreateRole(IRoleBehaviorData behaviorData)
        {
            bool asEnemy = behaviorData.RoleType == RoleTypeEnum.Monster;
            return CreateRole(behaviorData, asEnemy, false);
        }

        /// <summary>Puts an enemy on the scene; a boss shows its owner's name and its pets.</summary>
        public GameObject CreateRole(IRoleBehaviorData behaviorData, bool isBoss)
        {
            return CreateRole(behaviorData, true, isBoss);
        }

        private GameObject CreateRole(IRoleBehaviorData behaviorData, bool asEnemy, bool isBoss)
        {
            string modelName = behaviorData.RoleName;
            GameObject go = MonoSingleton<RoleLib>.Instance.Apply(modelName);
            if (go == null)
            {
                Debug.LogError("RoleManager: no role model " + modelName);
                return null;
            }
            RoleCpt role = go.GetComponent<RoleCpt>();
            if (role == null)
            {
                role = asEnemy ? (RoleCpt)go.AddComponent<Monster>() : go.AddComponent<Hero>();
            }
            Hero hero = role as Hero;
            if (hero != null)
            {
                hero.ResetHero();
            }
            Monster monster = role as Monster;
            if (monster != null)
            {
                monster.ResetMonster();
                monster.IsBoss = isBoss;
                monster.ExtraFx = ExtraFxOf(modelName);
            }
            role.RoleBehaviorData = behaviorData;
            role.BlockID = MoveAPI._currentRoom != null ? MoveAPI._currentRoom.ID : 0;
            if (behaviorData.RoleType == RoleTypeEnum.Ghost && go.GetComponent<GhostAI>() == null)
            {
                go.AddComponent<GhostAI>();
            }
            RoleData roleData = behaviorData as RoleData;
            if (roleData != null)
            {
                go.transform.localScale = Vector3.one * roleData.ModelScale;
            }
            if (!roles.Contains(role))
            {
                roles.Add(role);
            }
            role.OnStart();
            role.UpdateOwerName();
            return go;
        }

        private static Monster.MonsterExtraFx ExtraFxOf(string modelName)
        {
            if (modelName == "Monster_TB_Coin")
            {
                return Monster.MonsterExtraFx.Coin;
            }
            if (modelName == "Monster_TB_Exp")
            {
                return Monster.MonsterExtraFx.Exp;
            }
            return Monster.MonsterExtraFx.None;
        }

        /// <summary>Takes the role off the scene and gives its model back to RoleLib's pool.</summary>
        public void RecycleRole(RoleCpt roleCpt)
        {
            if (roleCpt == null)
            {
                return;
            }
            roles.Remove(roleCpt);
            MonoSingleton<RoleLib>.Instance.Recycle(roleCpt.gameObject.name, roleCpt.gameObject);
        }

        /// <summary>Puts a pet beside its master; the pet's model is "Pet_&lt;PetID&gt;".</summary>
        public GameObject CreatePet(IPetData petData, RoleCpt master)
        {
            string modelName = "Pet_" + petData.PetID;
            GameObject go = MonoSingleton<RoleLib>.Instance.Apply(modelName);
            if (go == null)
            {
                Debug.LogError("RoleManager: no pet model " + modelName);
                return null;
            }
            PetCpt pet = go.GetComponent<PetCpt>();
            if (pet == null)
            {
                pet = go.AddComponent<PetCpt>();
            }
            pet.MyPetData = petData;
            go.transform.position = master.transform.position;
            if (!pets.Contains(pet))
            {
                pets.Add(pet);
            }
            pet.OnStart(master);
            return go;
        }

        public void RecyclePet(PetCpt petCpt)
        {
            if (petCpt == null)
            {
                return;
            }
            pets.Remove(petCpt);
            MonoSingleton<RoleLib>.Instance.Recycle(petCpt.gameObject.name, petCpt.gameObject);
        }

        /// <summary>Recycles every role (their pets go with them) and clears the lists.</summary>
        public void Reset()
        {
            foreach (RoleCpt role in new List<RoleCpt>(roles))
            {
                role.Recycle();
            }
            foreach (PetCpt pet in new List<PetCpt>(pets))
            {
                pet.Recycle();
            }
            roles.Clear();
            pets.Clear();
        }

        /// <summary>
        /// The data behind a role changed (level, skills, pets): its roles take the new skills
        /// and pets.
        /// </summary>
        public void UpdateRole(IRoleData roleData)
        {
            foreach (RoleCpt role in new List<RoleCpt>(roles))
            {
                if (role.RoleData != null && role.RoleData.Mydata == roleData)
                {
                    role.RoleData.RefreshSkills();
                    role.UpdatePets();
                }
            }
        }

        #endregion

        #region lookups

        public IEnumerable<RoleCpt> Roles()
        {
            return new List<RoleCpt>(roles);
        }

        /// <summary>The heroes whose fight AI StageShell starts and stops: no ghost (its AI stays off, AddGhostHero).</summary>
        public IEnumerable<Hero> AllHero()
        {
            List<Hero> list = new List<Hero>();
            foreach (RoleCpt role in roles)
            {
                Hero hero = role as Hero;
                if (hero != null && !hero.IsGhostHero)
                {
                    list.Add(hero);
                }
            }
            return list;
        }

        public IEnumerable<Monster> Monsters()
        {
            List<Monster> list = new List<Monster>();
            foreach (RoleCpt role in roles)
            {
                Monster monster = role as Monster;
                if (monster != null)
                {
                    list.Add(monster);
                }
            }
            return list;
        }

        /// <summary>The fighting heroes still alive: the player's and team mates, no ghosts.</summary>
        public List<Hero> AllHeroes()
        {
            List<Hero> list = new List<Hero>();
            foreach (Hero hero in AllHero())
            {
                if (!hero.IsGhostHero && IsAlive(hero))
                {
                    list.Add(hero);
                }
            }
            return list;
        }

        /// <summary>The player's own hero (neither a team mate nor a ghost).</summary>
        public Hero MyHero()
        {
            foreach (Hero hero in AllHero())
            {
                if (!hero.IsFriendHero && !hero.IsGhostHero)
                {
                    return hero;
                }
            }
            return null;
        }

        /// <summary>The hero the stage and the camera follow; the player's own when none leads.</summary>
        public Hero MainHero()
        {
            foreach (Hero hero in AllHero())
            {
                if (hero.IsMainHero && !hero.IsGhostHero)
                {
                    return hero;
                }
            }
            return MyHero();
        }

        public Hero GetHero()
        {
            return MainHero();
        }

        public List<Hero> FriendHeroes()
        {
            List<Hero> list = new List<Hero>();
            foreach (Hero hero in AllHero())
            {
                if (hero.IsFriendHero)
                {
                    list.Add(hero);
                }
            }
            return list;
        }

        /// <summary>The living heroes that follow the main hero (and may take its place).</summary>
        public List<Hero> GetFollowHeros()
        {
            List<Hero> list = new List<Hero>();
            foreach (Hero hero in AllHeroes())
            {
                if (!hero.IsMainHero)
                {
                    list.Add(hero);
                }
            }
            return list;
        }

        public IEnumerable<Hero> FollowHeros()
        {
            return GetFollowHeros();
        }

        public RoleCpt GetRole(IRoleBehaviorData data)
        {
            foreach (RoleCpt role in roles)
            {
                if (role.RoleBehaviorData == data)
                {
                    return role;
                }
            }
            return null;
        }

        /// <summary>The roles of the player's side that fight (ghosts only walk the map).</summary>
        public List<RoleCpt> GetPlayerRoleList()
        {
            return TeamList(Hero.PlayerTeamID);
        }

        public List<RoleCpt> GetEnemyRoleList()
        {
            return TeamList(Monster.EnemyTeamID);
        }

        private List<RoleCpt> TeamList(int teamId)
        {
            List<RoleCpt> list = new List<RoleCpt>();
            foreach (RoleCpt role in roles)
            {
                if (role.TeamID == teamId && IsFighter(role))
                {
                    list.Add(role);
                }
            }
            return list;
        }

        /// <summary>The living enemies of the role.</summary>
        public List<RoleCpt> GetAllEnemy(RoleCpt roleCpt)
        {
            List<RoleCpt> list = new List<RoleCpt>();
            if (roleCpt == null)
            {
                return list;
            }
            foreach (RoleCpt role in roles)
            {
                if (role.TeamID != roleCpt.TeamID && IsFighter(role) && IsAlive(role))
                {
                    list.Add(role);
                }
            }
            return list;
        }

        /// <summary>The living roles on the role's side, the role itself left out.</summary>
        public List<RoleCpt> GetAllTeamMate(RoleCpt roleCpt)
        {
            List<RoleCpt> list = new List<RoleCpt>();
            foreach (RoleCpt role in roles)
            {
                if (role != roleCpt && role.TeamID == roleCpt.TeamID && IsFighter(role) && IsAlive(role))
                {
                    list.Add(role);
                }
            }
            return list;
        }

        public IEnumerable<RoleCpt> RolesInBlock(int blockId)
        {
            List<RoleCpt> list = new List<RoleCpt>();
            foreach (RoleCpt role in roles)
            {
                if (role.BlockID == blockId)
                {
                    list.Add(role);
                }
            }
            return list;
        }

        public bool HasEnemyInThisBlock(RoleCpt roleCpt)
        {
            List<RoleCpt> enemies;
            return HasEnemyInThisBlock(roleCpt, out enemies);
        }

        /// <summary>The living enemies that stand in the role's block (room).</summary>
        public bool HasEnemyInThisBlock(RoleCpt roleCpt, out List<RoleCpt> roleList)
        {
            roleList = new List<RoleCpt>();
            foreach (RoleCpt enemy in GetAllEnemy(roleCpt))
            {
                if (enemy.BlockID == roleCpt.BlockID)
                {
                    roleList.Add(enemy);
                }
            }
            return roleList.Count > 0;
        }

        public bool HasEnemyInRange(RoleCpt roleCpt, float range, out List<RoleCpt> roleList)
        {
            return HasEnemyInRange(roleCpt, roleCpt.transform.position, range, out roleList, false);
        }

        public bool HasEnemyInRange(RoleCpt roleCpt, float range, out List<RoleCpt> roleList, bool includePet)
        {
            return HasEnemyInRange(roleCpt, roleCpt.transform.position, range, out roleList, includePet);
        }

        public bool HasEnemyInRange(RoleCpt roleCpt, Vector3 pos, float range, out List<RoleCpt> roleList)
        {
            return HasEnemyInRange(roleCpt, pos, range, out roleList, false);
        }

        /// <summary>
        /// The living enemies of the role within range of pos on the ground plane (an enemy's
        /// body counts: its scaled radius is added), nearest first. With includePet, an enemy
        /// within range of one of the role's pets counts too.
        /// </summary>
        public bool HasEnemyInRange(RoleCpt roleCpt, Vector3 pos, float range, out List<RoleCpt> roleList, bool includePet)
        {
            roleList = new List<RoleCpt>();
            List<float> distances = new List<float>();
            foreach (RoleCpt enemy in GetAllEnemy(roleCpt))
            {
                if (enemy.RoleData != null && enemy.RoleData.IsUnderFakeDead)
                {
                    continue;
                }
                float reach = range + BodyRadius(enemy);
                float distance = GroundDistance(pos, enemy.transform.position);
                if (distance > reach && includePet)
                {
                    foreach (PetCpt pet in roleCpt.Pets.Values)
                    {
                        if (pet != null && pet.gameObject.activeSelf)
                        {
                            distance = Mathf.Min(distance, GroundDistance(pet.transform.position, enemy.transform.position));
                        }
                    }
                }
                if (distance <= reach)
                {
                    int index = 0;
                    while (index < distances.Count && distances[index] <= distance)
                    {
                        index++;
                    }
                    distances.Insert(index, distance);
                    roleList.Insert(index, enemy);
                }
            }
            return roleList.Count > 0;
        }

        #endregion

        #region positions

        /// <summary>count points on a circle of the given radius around the role.</summary>
        public List<Vector3> GenPosAroundRole(RoleCpt roleCpt, float range, int count)
        {
            List<Vector3> list = new List<Vector3>();
            Vector3 center = roleCpt.transform.position;
            for (int i = 0; i < count; i++)
            {
                float angle = 2f * Mathf.PI * i / Mathf.Max(1, count);
                list.Add(center + new Vector3(Mathf.Sin(angle), 0f, Mathf.Cos(angle)) * range);
            }
            return list;
        }

        /// <summary>count points the given distance behind the role, side by side one unit apart.</summary>
        public List<Vector3> GenPosBehindRole(RoleCpt roleCpt, float distance, int count)
        {
            List<Vector3> list = new List<Vector3>();
            Vector3 center = roleCpt.transform.position;
            foreach (Vector3 offset in GenNormalizedPosBehindRole(roleCpt, count))
            {
                Vector3 side = offset - BehindOf(roleCpt);
                list.Add(center + BehindOf(roleCpt) * distance + side);
            }
            return list;
        }

        /// <summary>
        /// Offsets of count places behind the role: one unit back, spread sideways one unit apart
        /// around the role's line (0, -1, +1, -2, +2 ...).
        /// </summary>
        public List<Vector3> GenNormalizedPosBehindRole(RoleCpt roleCpt, int count)
        {
            List<Vector3> list = new List<Vector3>();
            Vector3 back = BehindOf(roleCpt);
            Vector3 side = Vector3.Cross(Vector3.up, back).normalized;
            for (int i = 0; i < count; i++)
            {
                int slot = (i + 1) / 2;
                float sign = i % 2 == 1 ? -1f : 1f;
                list.Add(back + side * (slot * sign));
            }
            return list;
        }

        private static Vector3 BehindOf(RoleCpt roleCpt)
        {
            Vector3 forward = roleCpt.transform.forward;
            forward.y = 0f;
            if (forward.sqrMagnitude < 0.0001f)
            {
                forward = Vector3.forward;
            }
            return -forward.normalized;
        }

        #endregion

        private static bool IsAlive(RoleCpt role)
        {
            return role != null && role.gameObject.activeSelf && role.RoleBehaviorData != null && role.RoleBehaviorData.ALive;
        }

        private static bool IsFighter(RoleCpt role)
        {
            return role != null && role.RoleBehaviorData != null && role.RoleBehaviorData.RoleType != RoleTypeEnum.Ghost;
        }

        private static float BodyRadius(RoleCpt role)
        {
            float scale = role.RoleData != null ? role.RoleData.ModelScale : 1f;
            return role.RoleBehaviorData.ModelRadius * scale;
        }

        private static float GroundDistance(Vector3 a, Vector3 b)
        {
            a.y = 0f;
            b.y = 0f;
            return Vector3.Distance(a, b);
        }
    }
}
