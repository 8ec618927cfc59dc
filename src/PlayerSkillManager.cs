/*
 * Buys, upgrades and fires the player's skills, and holds the additive multipliers that those
 * skills and opened presents raise and lower while they are active. A UI call reaches
 * BuyOrUpgradePlayerSkill or UseSkill, which gate on level, coins, boss fights, coin bag and hired
 * mini heroes before calling into the PlayerSkill objects. Those skills then call back into the
 * Increase/Decrease methods here, which update a multiplier and forward the effect to GameManager,
 * MiniHeroesManager or Player.instance. SetGameManager has to run before skills or presents fire,
 * because most of those callbacks dereference gameManagerScript without a check. Pause, resume,
 * restart, save and offline time are all forwarded to every skill in playerSkills.
 */
namespace com.garlator
{

using System.Collections.Generic;
using UnityEngine;
using com.garlator.advertisement;
using com.garlator.clicker.tutorial;
using com.garlator.messagepanel;
using com.garlator.model.artifact;
using com.garlator.model.manager;
using com.garlator.model.player;
using com.garlator.model.skill.player;
using com.garlator.model.present;
using com.garlator.model.specialEvents;
using com.garlator.social.services.googleplay;
using com.garlator.util.languaje;

/// <summary>
/// Many of the methods below are callbacks required by the implemented interfaces, which is why
/// several of them have empty bodies.
/// </summary>
public class PlayerSkillManager : MonoBehaviour, IVideoPresent, ISpecialEvents, IGameSession, IPresentListener, IPlayerSkillListener, IPausable
{

    /// <summary>
    /// Cached by the Instance getter and filled on first access.
    /// </summary>
    private static PlayerSkillManager instance = null;

    public PlayerFullInfoPanel playerFullInfoPanel;

    private GameManager gameManagerScript;

    public PlayerSkillDescription playerSkillDescription;

    public List<PlayerSkill> playerSkills;

    /// <summary>
    /// These multipliers start at zero and act as running sums: each active effect adds its factor
    /// on start and subtracts it on end.
    /// </summary>
    [SerializeField]
    private double playerGoldMultiplier = 0;

    [SerializeField]
    private double playerTapGoldMultiplier = 0;

    [SerializeField]
    private double playerTapDamageMultiplier = 0;

    [SerializeField]
    private double miniHeroeSpeedMultiplier = 0;

    [SerializeField]
    private double playerCriticalHitMultiplier = 0;

    /// <summary>
    /// Set, not added to, when a tap damage present opens, and zeroed on close.
    /// </summary>
    private double tapDamagePresentFactor = 0;

    /// <summary>
    /// Added to on each critical chance present that opens, and zeroed on close whatever factor is
    /// passed.
    /// </summary>
    private double criticalChancePresentFactor = 0;

    private bool paused = false;

    /// <summary>
    /// Makes sure offline time is applied to the skills at most once for this component's lifetime.
    /// </summary>
    private bool offLineTimeUpdated = false;

    public static PlayerSkillManager Instance
    {
        get
        {
            // Unity's bool conversion also treats a destroyed component as missing, so a fresh
            // scene search runs. The getter returns null when no PlayerSkillManager exists.
            if(!instance)
            {
                instance = FindObjectOfType(typeof(PlayerSkillManager)) as PlayerSkillManager;
            }

            return instance;
        }
    }

    void Start()
    {
        // Clears any values set in the inspector before play. ResetFactors leaves
        // playerCriticalHitMultiplier unchanged; only RestartSkills clears it.
        ResetFactors();
        paused = false;
    }

    private void ResetFactors()
    {
        playerGoldMultiplier = 0;
        playerTapGoldMultiplier = 0;
        playerTapDamageMultiplier = 0;
        miniHeroeSpeedMultiplier = 0;
        tapDamagePresentFactor = 0;
        criticalChancePresentFactor = 0;
    }

    public void Init()
    {
        // With a null or empty list nothing runs, not even listener registration. This matters
        // because OnPlayerSkillReloading depends on that registration.
        if(playerSkills != null && playerSkills.Count > 0)
        {
            for(int i = 0; i < playerSkills.Count; i++)
            {
                playerSkills[i].Init();
            }
            // Each skill is registered as a listener only after its own Init has finished.
            SetListener();
        }
    }

    public void SetListener()
    {
        if(playerSkills != null && playerSkills.Count > 0)
        {
            for(int i = 0; i < playerSkills.Count; i++)
            {
                playerSkills[i].AddSkillListener(this);
            }
        }
    }

    private void Update()
    {
        // The pause flag is checked here, but Update does no other per-frame work.
        if(paused)
        {
            return;
        }
    }

    public void BuyOrUpgradePlayerSkill(int playerSkillId)
    {
        // A call made while Player.instance is null does nothing.
        if(Player.instance != null)
        {
            if(Player.instance.HasSKill(playerSkillId))
            {
                UpgradePlayerSkill(playerSkillId);
            }
            else
            {
                BuyPlayerSkill(playerSkillId);
            }
        }
    }

    /// <summary>
    /// An unknown id does nothing. A level that is too low shows an alert. Once the level check
    /// passes, a ResetSkill is used immediately with no coin check. Any other skill is bought for
    /// SkillBaseCost.
    /// </summary>
    private void BuyPlayerSkill(int playerSkillID)
    {
        PlayerSkill theSkillToBuy = GetPlayerSkill(playerSkillID);
        if(theSkillToBuy != null)
        {
            if(Player.instance.Level >= theSkillToBuy.SkillUnlockedLevel)
            {
                // This is an exact type comparison, so subclasses of ResetSkill take the paid
                // path.
                if(theSkillToBuy.GetType() == typeof(ResetSkill))
                {
                    theSkillToBuy.UseSkill();
                }
                else
                {
                    // With 100 coins and a base cost of 150, nothing is bought and no message is
                    // shown.
                    if(Player.instance.Coins >= theSkillToBuy.SkillBaseCost)
                    {
                        // The skill is recorded on the player before the coins are taken and
                        // before it is unlocked.
                        Player.instance.AddSkill(playerSkillID);
                        Player.instance.RemoveCoins(theSkillToBuy.SkillBaseCost);
                        theSkillToBuy.UnlockSkill();
                        if(SoundManager.instance != null)
                        {
                            SoundManager.instance.PlayItemUnlockedSFX();
                        }
                    }
                }
            }
            else
            {
                if(MessageTextPoolerScript.instance != null)
                {
                    MessageTextPoolerScript.instance.ShowAlertMessage(string.Format(LanguajeManager.Instance.GetText("message.no.level"), LanguajeManager.Instance.GetPlayerSkillText(theSkillToBuy.SkillName)));
                }
            }
        }
    }

    /// <summary>
    /// Upgrades are skipped silently when the skill is unknown, already at max level, or when coins
    /// fall short of SkillNextLevelCost.
    /// </summary>
    private void UpgradePlayerSkill(int playerSkillID)
    {
        PlayerSkill skillToUpgrade = GetPlayerSkill(playerSkillID);
        if(skillToUpgrade != null && !skillToUpgrade.IsAtMaxLevel())
        {
            if(Player.instance.Coins >= skillToUpgrade.SkillNextLevelCost)
            {
                Player.instance.RemoveCoins(skillToUpgrade.SkillNextLevelCost);
                skillToUpgrade.UpgradeSkill();
            }
        }
    }

    /// <summary>
    /// playerSkillId must match a skill in the list, because the lookup result is used without a
    /// null check.
    /// </summary>
    public void UseSkill(int playerSkillId)
    {
        PlayerSkill theSkillToUse = GetPlayerSkill(playerSkillId);
        if(!CanUseThisSkillNow(theSkillToUse))
        {
            if(MessageTextPoolerScript.instance != null)
            {
                MessageTextPoolerScript.instance.ShowMessage(LanguajeManager.Instance.GetText("message.cant.use.skill"));
            }
            return;
        }
        // Stop time is allowed only during a boss fight. Outside one, the player sees the same
        // message as for any other refusal.
        if(theSkillToUse.GetType() == typeof(StopTimeSkill))
        {
            if(gameManagerScript.IsFigthingABoss())
            {
                UseTheSkill(theSkillToUse);
            }
            else
            {
                if(MessageTextPoolerScript.instance != null)
                {
                    MessageTextPoolerScript.instance.ShowMessage(LanguajeManager.Instance.GetText("message.cant.use.skill"));
                }
            }
        }
        else
        {
            UseTheSkill(theSkillToUse);
        }
    }

    private void UseTheSkill(PlayerSkill skillToUse)
    {
        // Locked skills are ignored. The skill still fires when gameManagerScript is unset, but
        // then GameManager is not notified and nothing is recorded on the player.
        if(skillToUse.IsSkillUnlocked())
        {
            skillToUse.UseSkill();
            if(gameManagerScript != null)
            {
                gameManagerScript.OnSkillUsed();
                OnSkillActivated(skillToUse);
                if(Player.instance != null)
                {
                    Player.instance.UseSkill(skillToUse.SkillId);
                }
            }
        }
    }

    private bool CanUseThisSkillNow(PlayerSkill theSkillToUse)
    {
        bool canBeUsed = true;
        // Golden time is refused while the player's coin bag is full, and battle cry is refused
        // when no mini heroes are hired. Every other skill type is always usable here.
        if((theSkillToUse.GetType() == typeof(GoldenTimeSkill) && Player.instance.IsCoinBagFull()))
        {
            canBeUsed = false;
        }
        if(theSkillToUse.GetType() == typeof(BattleCrySkill))
        {
            canBeUsed = MiniHeroesManager.Instance.GetMiniHeroesHiredCount() > 0;
        }
        return canBeUsed;
    }

    public void Save()
    {
        if(playerSkills != null && playerSkills.Count > 0)
        {
            for(int i = 0; i < playerSkills.Count; i++)
            {
                playerSkills[i].SaveSkill();
            }
        }
    }

    public void SetPlayer(Player player)
    {
        
    }

    public void SetGameManager(GameManager theGameManagerScript)
    {
        gameManagerScript = theGameManagerScript;
    }

    /// <summary>
    /// The loop never breaks, so if two skills share an id the last one wins. When nothing matches,
    /// the result is null.
    /// </summary>
    public PlayerSkill GetPlayerSkill(int playerSkillId)
    {
        PlayerSkill thePlayerSkill = null;
        if(playerSkills != null && playerSkills.Count > 0)
        {
            for(int i = 0, lenght = playerSkills.Count; i < lenght; i++)
            {
                if(playerSkills[i].SkillId == playerSkillId)
                {
                    thePlayerSkill = playerSkills[i];
                }
            }
        }
        return thePlayerSkill;
    }

    public PlayerSkill GetRageSkill()
    {
        return GetSkill(typeof(RageSkill));
    }

    public PlayerSkill GetCriticalStrikeSkill()
    {
        return GetSkill(typeof(CriticalHitSkill));
    }

    public PlayerSkill GetClonSkill()
    {
        return GetSkill(typeof(ClonSkill));
    }

    public PlayerSkill GetGoldenTimeSkill()
    {
        return GetSkill(typeof(GoldenTimeSkill));
    }

    public PlayerSkill GetBattleCrySkill()
    {
        return GetSkill(typeof(BattleCrySkill));
    }

    public PlayerSkill GetMegaHitSkill()
    {
        return GetSkill(typeof(MegaHitSkill));
    }

    public PlayerSkill GetStopTimeSkill()
    {
        return GetSkill(typeof(StopTimeSkill));
    }

    /// <summary>
    /// Returns the first skill whose runtime type is exactly skillType, or null when the list is
    /// empty or nothing matches.
    /// </summary>
    private PlayerSkill GetSkill(System.Type skillType)
    {
        if(playerSkills != null && playerSkills.Count > 0)
        {
            for(int i = playerSkills.Count, j = 0; j < i; j++)
            {
                if(playerSkills[j].GetType().Equals(skillType))
                {
                    return playerSkills[j];
                }
            }
            return null;
        }
        return null;
    }

    public List<PlayerSkill> GetPlayerSkills()
    {
        return playerSkills;
    }

    /// <summary>
    /// True as soon as one skill reports that it is reloading. An empty or null list gives false.
    /// </summary>
    public bool HasSkillsReloading()
    {
        if(playerSkills != null && playerSkills.Count > 0)
        {
            for(int size = playerSkills.Count, i = 0; i < size; i++)
            {
                if(playerSkills[i].IsSkillReloading()) 
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void BlockPlayerSkills()
    {
        if(playerSkills != null && playerSkills.Count > 0)
        {
            for(int size = playerSkills.Count, i = 0; i < size; i++)
            {
                // Only mega hit and clon skills are blocked; UnBlockPlayerSkills below releases
                // the same two types.
                if(playerSkills[i].GetType().Equals(typeof(MegaHitSkill)) || playerSkills[i].GetType().Equals(typeof(ClonSkill)))
                {
                    playerSkills[i].BlockSkill();
                }
            }
        }
    }

    public void UnBlockPlayerSkills()
    {
        if(playerSkills != null && playerSkills.Count > 0)
        {
            for(int size = playerSkills.Count, i = 0; i < size; i++)
            {
                if(playerSkills[i].GetType().Equals(typeof(MegaHitSkill)) || playerSkills[i].GetType().Equals(typeof(ClonSkill)))
                {
                    playerSkills[i].UnBlockSkill();
                }
            }
        }
    }

    /// <summary>
    /// This is a running sum: starting at 0, an increase of 2.0 followed by a decrease of 2.0
    /// returns it to 0. Decreases are not clamped, unlike tap gold.
    /// </summary>
    public void IncreaseDamageMultiplier(double increaseFactor)
    {
        playerTapDamageMultiplier += increaseFactor;
        gameManagerScript.OnRageSkillUsed();
    }

    public void DecreaseDamageMultiplier(double decreaseFactor)
    {
        playerTapDamageMultiplier -= decreaseFactor;
    }

    /// <summary>
    /// The golden time skill and the video golden time present both add to this field and both
    /// toggle spawnCurrencyOnClick.
    /// </summary>
    public void IncreaseTapGoldMultiplier(double increaseFactor)
    {
        playerTapGoldMultiplier += increaseFactor;
        gameManagerScript.spawnCurrencyOnClick = true;
    }

    public void DecreaseTapGoldMultiplier(double decreaseFactor)
    {
        playerTapGoldMultiplier -= decreaseFactor;
        // Clamped at zero: 1.5 minus 2.0 gives -0.5, which is stored as 0.
        if(playerTapGoldMultiplier < 0)
        {
            playerTapGoldMultiplier = 0;
        }
        // The flag is cleared even if another effect still holds part of the multiplier.
        gameManagerScript.spawnCurrencyOnClick = false;
    }

    public void MegaHitAttack(double damageFactor)
    {
        gameManagerScript.ApplyMegaHitDamage(damageFactor);
        gameManagerScript.OnMegaHitSkillUsed();
    }

    public void ClonAttack()
    {
        // The player's attack stays locked until OnPlayerSkillReloading is called with skill id 2.
        Player.instance.LockAttack();
        Player.instance.Attack();
    }

    public void IncreaseMiniHeroesAttackRate(double speedFactor)
    {
        // The sum is tracked here, and the same factor is applied to the hired mini heroes.
        miniHeroeSpeedMultiplier += speedFactor;
        MiniHeroesManager.Instance.IncreaseMiniHeroesAttackRate(speedFactor);
        gameManagerScript.OnWarCrySkillUsed();
    }

    public void DecreaseMiniHeroesAttackRate(double speedFactor)
    {
        miniHeroeSpeedMultiplier -= speedFactor;
        MiniHeroesManager.Instance.DecreaseMiniHeroesAttackRate(speedFactor);
    }

    public void IncreaseCriticalHitChance(double factor)
    {
        // Critical chance lives on the Player. playerCriticalHitMultiplier is not changed by this
        // path.
        Player.instance.IncreaseCriticalHitChance(factor);
        gameManagerScript.OnCriticalHitSkillUsed();
    }

    public void DecreaseCriticalHitChance(double factor)
    {
        Player.instance.DecreaseCriticalHitChance(factor);
    }

    public void OnPlayerSkillReloading(int skillId)
    {
        // Skill ids other than 2 do nothing here.
        if(skillId == 2)
        {
            Player.instance.UnlockAttack();
        }
    }

    public void OnPlayerSkillReady()
    {
        
    }

    public void OnRestartGame()
    {
        EventManager.TriggerEvent("onRestartGame");
    }

    public void StopTime(float timeFactor)
    {
        // Calls made outside a boss fight are ignored.
        if(gameManagerScript.IsFigthingABoss())
        {
            gameManagerScript.SetStopBossRoundTimer(timeFactor);
        }
    }

    public void OnSkillActivated(PlayerSkill skillUsed)
    {
        // Only the clon skill triggers an extra GameManager notification on activation.
        if(skillUsed.GetType().Equals(typeof(ClonSkill)))
        {
            gameManagerScript.OnClonSkillUsed();
        }
    }

    public void SmallGoldPresentOpened(double gold)
    {
        gameManagerScript.SpawnFairyCoins(gold);
    }

    public void TapDamagePresentOpened(double tapDamageFactor)
    {
        // A second present replaces the first one's factor instead of stacking with it.
        tapDamagePresentFactor = tapDamageFactor;
    }

    public void TapDamagePresentClose(double tapDamageFactor)
    {
        tapDamagePresentFactor = 0;
    }

    public void CriticalChancePresentOpened(double criticalChanceFactor)
    {
        // Opening two presents of 0.1 each gives 0.2, and closing either one resets the total to
        // 0.
        criticalChancePresentFactor += criticalChanceFactor;
    }

    public void CriticalChancePresentClose(double criticalChanceFactor)
    {
        criticalChancePresentFactor = 0;
    }

    public void ClonPresentOpened()
    {
        
    }

    public void ClonPresentClosed()
    {
        
    }

    /// <summary>
    /// The same attack path as the clon skill, so the attack lock it sets is released in the same
    /// way.
    /// </summary>
    public void ClonPresentAttack()
    {
        ClonAttack();
    }

    public void DiamondPresentOpened(double diamonCount)
    {
        gameManagerScript.SpawnFairyDiamonds(diamonCount);
    }

    public void VideoDiamondPresentOpened(double diamondCount)
    {
        gameManagerScript.SpawnFairyDiamonds(diamondCount);
    }

    public void VideoGoldPresentOpened(double goldAmount)
    {
        gameManagerScript.SpawnFairyCoins(goldAmount);
    }

    public void VideoGoldenTimePresentOpened(double factor)
    {
        // Shares the field and the flag with the golden time skill, using the same clamp at zero
        // on close.
        playerTapGoldMultiplier += factor;
        gameManagerScript.spawnCurrencyOnClick = true;
    }

    public void VideoGoldenTimePresentClosed(double factor)
    {
        playerTapGoldMultiplier -= factor;
        if(playerTapGoldMultiplier < 0)
        {
            playerTapGoldMultiplier = 0;
        }
        gameManagerScript.spawnCurrencyOnClick = false;
    }

    public void OnVideoPresentFinished()
    {
        
    }

    public void OnVideoPresentSkipped()
    {
        
    }

    public void OnVideoPresentCanceled()
    {
        
    }

    public void OnVideoPresentError()
    {
        
    }

    public void OnGoldMultiplierVideoFinished()
    {
        
    }

    public void OnDiamondVideoFinished()
    {
        
    }

    public void ShowSkillDescription(int skillId)
    {
        if(playerSkillDescription != null)
        {
            // An unknown id passes null to the panel.
            playerSkillDescription.UpdateSkillInfoPanel(GetPlayerSkill(skillId));
            playerSkillDescription.ShowPanel();
            // Analytics exceptions are swallowed, so the panel stays shown even if logging fails.
            try
            {
                GPAnalyticProxy.Instance.LogButtonPressed("SkillDescription");
            }
            catch(System.Exception)
            {
                
            }
        }
    }

    public void HidePlayerSkillInfoPanel()
    {
        if(playerSkillDescription != null)
        {
            playerSkillDescription.HidePanel();
        }
    }

    public void SetupArtifact(Artifact theArtifact)
    {
        // GetSkill matches exact types, so each cast succeeds. A skill type missing from the list
        // passes a null listener.
        if(theArtifact != null)
        {
            theArtifact.AddListener((ClonSkill) GetClonSkill());
            theArtifact.AddListener((CriticalHitSkill) GetCriticalStrikeSkill());
            theArtifact.AddListener((BattleCrySkill) GetBattleCrySkill());
            theArtifact.AddListener((RageSkill) GetRageSkill());
            theArtifact.AddListener((GoldenTimeSkill) GetGoldenTimeSkill());
            theArtifact.AddListener((MegaHitSkill) GetMegaHitSkill());
            theArtifact.AddListener((StopTimeSkill) GetStopTimeSkill());
        }
    }

    public void RestartSkills()
    {
        if(playerSkills != null)
        {
            // Present factors are not cleared here; they are zeroed only by their close callbacks
            // or by ResetFactors.
            for(int i = playerSkills.Count, j = 0; j < i; j++)
            {
                playerSkills[j].RestartSkill();
            }
        }
        playerGoldMultiplier = 0;
        playerTapGoldMultiplier = 0;
        playerTapDamageMultiplier = 0;
        miniHeroeSpeedMultiplier = 0;
        playerCriticalHitMultiplier = 0;
    }

    public void OnPauseGame()
    {
        // The flag is set before forwarding to the skills. OnResumeGame clears it only after all
        // skills have resumed.
        paused = true;
        if(playerSkills != null && playerSkills.Count > 0)
        {
            for(int i = playerSkills.Count, j = 0; j < i; j++)
            {
                playerSkills[j].OnPauseGame();
            }
        }
    }

    public void OnResumeGame()
    {
        if(playerSkills != null && playerSkills.Count > 0)
        {
            for(int i = playerSkills.Count, j = 0; j < i; j++)
            {
                playerSkills[j].OnResumeGame();
            }
        }
        paused = false;
    }

    public void ShowPlayerFullInfoPanel()
    {
        if(playerFullInfoPanel != null)
        {
            playerFullInfoPanel.UpdateInfoPanel();
            playerFullInfoPanel.ShowPanel();
            // Opening the panel clears the player's new-content marker.
            Player.instance.HasNewContent = false;
			// The inventory helper is shown only once, while the panel's TutorialViewed is false;
			// after that the flag is set.
			if (!playerFullInfoPanel.TutorialViewed && ScreenHelperManager.Instance != null)
            {
                ScreenHelperManager.Instance.ShowPlayerInventory();
                playerFullInfoPanel.TutorialViewed = true;
            }
            try
            {
                GPAnalyticProxy.Instance.LogButtonPressed("PlayerFullDescription");
            }
            catch(System.Exception)
            {
                
            }
        }
    }

    public void HidePlayerFullInfoPanel()
    {
        if(playerFullInfoPanel != null)
        {
            playerFullInfoPanel.HidePanel();
        }
    }

    /// <summary>
    /// ResetSkill is excluded. A locked skill counts when the player's level is high enough and
    /// SkillNextLevelCost fits the coins. An unlocked skill counts when it is below max level and
    /// affordable. The loop stops at the first match.
    /// </summary>
    public bool CheckForNewSkillToLearn() 
    {
        bool checkResult = false;
        for(int i = 0; i < playerSkills.Count && !checkResult; i++)
        {
            PlayerSkill playerSkillToCheck = playerSkills[i];
            if(!playerSkillToCheck.GetType().Equals(typeof(ResetSkill)))
            {
                if(!playerSkillToCheck.SkillUnlocked)
                {
                    if(playerSkillToCheck.SkillUnlockedLevel <= Player.instance.Level && playerSkillToCheck.SkillNextLevelCost <= Player.instance.Coins)
                    {
                        checkResult = true;
                    }
                }
                else
                {
                    if(!playerSkillToCheck.IsAtMaxLevel() && playerSkillToCheck.SkillNextLevelCost <= Player.instance.Coins)
                    {
                        checkResult = true;
                    }
                }
            }
        }
        return checkResult;
    }

    public void UpdatePlayerSkillOffLineTime(float elapsedTime)
    {
        if(playerSkills != null && playerSkills.Count > 0)
        {
            // Only skills that are currently reloading have their recharge time advanced by the
            // elapsed offline time.
            for(int i = playerSkills.Count, j = 0; j < i; j++)
            {
                if(playerSkills[j].IsSkillReloading())
                {
                    playerSkills[j].UpdateSkillCurrentRechargeTime(elapsedTime);
                }
            }
        }
    }

    public void OnElapsedOffLineTimeVerified(double elapsedOffLineTime)
    {
        // A negative value returns early without setting the flag, so a later valid value can
        // still be applied.
        if(elapsedOffLineTime < 0)
        {
            return;
        }
        // For example, -5 is ignored, then 120 is applied, and a later 300 is ignored because the
        // flag is now set.
        if(!offLineTimeUpdated)
        {
            UpdatePlayerSkillOffLineTime((float) elapsedOffLineTime);
        }
        offLineTimeUpdated = true;
    }

    public void OnDateVerified(System.DateTime currentDate)
    {
        
    }

    public void OnMoreThanADayPassedSinceLastSession(int daysPassed)
    {
        
    }

    public double PlayerGoldMultiplier
    {
        get
        {
            return playerGoldMultiplier;
        } 
        set
        {
            playerGoldMultiplier = value;
        }
        
    }

    public double PlayerTapGoldMultiplier
    {
        get
        {
            return playerTapGoldMultiplier;
        }
        set
        {
            playerTapGoldMultiplier = value;
        }
    }

    public double PlayerTapDamageMultiplier
    {
        get
        {
            return playerTapDamageMultiplier;
        }
        set
        {
            playerTapDamageMultiplier = value;
        }
    }

    public double MiniHeroeSpeedMultiplier
    {
        get
        {
            return miniHeroeSpeedMultiplier;
        }
        set
        {
            miniHeroeSpeedMultiplier = value;
        }
    }

    public double PlayerCriticalHitMultiplier
    {
        get
        {
            return playerCriticalHitMultiplier;
        }
        set
        {
            playerCriticalHitMultiplier = value;
        }
    }

    public double TapDamagePresentFactor
    {
        get
        {
            return tapDamagePresentFactor;
        }
        set
        {
            tapDamagePresentFactor = value;
        }
    }

    public double CriticalChancePresentFactor
    {
        get
        {
            return criticalChancePresentFactor;
        }
        set
        {
            criticalChancePresentFactor = value;
        }
    }

    /// <summary>
    /// Always reads the Player singleton, and the setter discards whatever value it is given.
    /// </summary>
    public Player Player
    {
        get
        {
            return Player.instance;
        }
        set
        {
            
        }
    }

    public void OnVideoGoldMultiplierGained(float factor)
    {
        // The float factor is added to the double running sum.
        playerGoldMultiplier += factor;
    }

    public void OnVideoDiamondGained(int diamondCount)
    {
        // Only a count equal to SpecialEventsHUD.DIAMOND_REWARD_COUNT spawns diamonds. Any other
        // count, or a missing GameManager, is ignored.
        if(diamondCount == SpecialEventsHUD.DIAMOND_REWARD_COUNT && gameManagerScript != null)
        {
            gameManagerScript.SpawnFairyDiamonds(diamondCount);
        }
    }
}
}
