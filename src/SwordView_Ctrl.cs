/*
 * Shows the current sword on the view screen by fading it in from transparent. Once the fade ends,
 * it turns on three dust particle systems whose emission rates come from the equipped damage,
 * critical damage and critical rate gems. Req_Activate_Ctrl starts the fade, and
 * Req_Deactivate_Ctrl stops it and hides everything.
 */
using UnityEngine;

public class SwordView_Ctrl : MonoBehaviour
{
    [Header("Reperence Class")]
    public EffectManager m_cEffectManager;
    public Gem_Ctrl m_cGem_Ctrl;
    
    [Header("Game Object")]
    public SpriteRenderer m_spSword;

    public ParticleSystem m_psDust_Red;
    public ParticleSystem m_psDust_Green;
    public ParticleSystem m_psDust_Blue;

    public void Initialize()
    {
        gameObject.SetActive(false);
    }

    public void Init_Reload()
    {
        Change_SwordImage();
    }

    public void Req_Activate_Ctrl()
    {
        // Stops a fade left running from an earlier activation before restarting from alpha 0.
        CancelInvoke();
        Change_SwordImage();

        Color color = Color.white;
        color.a = 0f;
        m_spSword.color = color;

        // The fade starts after 0.5 s and ticks every 0.0165 s; the dust stays off until it
        // completes.
        InvokeRepeating("Invoke_Sword_Apper", 0.5f, 0.0165f);
        m_psDust_Red.gameObject.SetActive(false);
        m_psDust_Green.gameObject.SetActive(false);
        m_psDust_Blue.gameObject.SetActive(false);
        gameObject.SetActive(true);

        m_cEffectManager.Req_Create_Effect(EffectManager.EFFECT.SWORD_VIEW);
    }

    public void Req_Deactivate_Ctrl()
    {
        CancelInvoke();
        m_cEffectManager.Req_DestroyAllEffect();
        m_psDust_Red.gameObject.SetActive(false);
        m_psDust_Green.gameObject.SetActive(false);
        m_psDust_Blue.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    void Change_SwordImage()
    {
        m_spSword.sprite = Resources.Load<Sprite>("Image/Game/SWORD/" + DataManager.Sword_Value.nLevel);
    }

    /// <summary>
    /// Each dust system is enabled only for a positive gem value, which becomes its particles per
    /// second directly.
    /// </summary>
    void Activate_Dust_Effect()
    {
        int nRatio_Red   = m_cGem_Ctrl.Req_Get_Equiped_Info(Enum.GEM_KIND.DAMAGE);
        int nRatio_Green = m_cGem_Ctrl.Req_Get_Equiped_Info(Enum.GEM_KIND.CRITICAL_DMG);
        int nRatio_Blue  = m_cGem_Ctrl.Req_Get_Equiped_Info(Enum.GEM_KIND.CRITICAL_RATE);
        
        if (nRatio_Red > 0)
        {
            m_psDust_Red.gameObject.SetActive(true);
            ParticleSystem.EmissionModule em = m_psDust_Red.emission;
            em.rateOverTime = nRatio_Red;
        }

        if (nRatio_Green > 0)
        {
            m_psDust_Green.gameObject.SetActive(true);
            ParticleSystem.EmissionModule em = m_psDust_Green.emission;
            em.rateOverTime = nRatio_Green;
        }

        if (nRatio_Blue > 0)
        {
            m_psDust_Blue.gameObject.SetActive(true);
            ParticleSystem.EmissionModule em = m_psDust_Blue.emission;
            em.rateOverTime = nRatio_Blue;
        }
    }

    /// <summary>
    /// Adds 0.02 alpha per tick, so full opacity takes about 50 ticks, roughly 0.8 s after the
    /// delay. Then the dust starts and CancelInvoke ends the loop.
    /// </summary>
    void Invoke_Sword_Apper()
    {
        Color color = m_spSword.color;
        color.a += 0.02f;
        m_spSword.color = color;

        if (color.a >= 1f)
        {
            Activate_Dust_Effect();
            CancelInvoke();
        }
    }
}
