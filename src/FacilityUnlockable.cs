using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One upgradeable facility of a tech tree branch. Constants builds the trees with the constructor;
/// the tech tree buttons carry it as a component (ModalController.ShowFacilityUpgradeModal), so it
/// is a MonoBehaviour.
/// </summary>
public class FacilityUnlockable : MonoBehaviour
{
	public int ID;
	public int Tier;
	public string Name;
	public string Description;
	public int Cost;
	public int NumLevels;
	public List<FacilityBenefit> Benefits;
	public Sprite image;

	public FacilityUnlockable()
	{
	}

	public FacilityUnlockable(int id, int tier, string name, string description, int cost, int numLevels, List<FacilityBenefit> benefits, Sprite image)
	{
		ID = id;
		Tier = tier;
		Name = name;
		Description = description;
		Cost = cost;
		NumLevels = numLevels;
		Benefits = benefits;
		this.image = image;
	}
}
