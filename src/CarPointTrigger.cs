using UnityEngine;

public class CarPointTrigger : MonoBehaviour
{
    [SerializeField]
    private int _carPointNumber;

    private void Start()
    {
        // Points saved as collected stay hidden in later visits to the scene.
        if (PlayerInfoPrefs.GetWasCarPartCollected(_carPointNumber))
        {
            gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Car")
        {
            // The collect sound goes first, so that an unlock sound played by RegisterEvent
            // is not cut off by it on the shared source.
            Game.AudioController.PlayCarPointCollectedSound();
            RegisterEvent();
        }
    }

    /// <summary>
    /// Counts the point before saving its flag, then removes the trigger so it cannot fire again.
    /// </summary>
    public void RegisterEvent()
    {
        Game.GameController.AddCarPoint();
        PlayerInfoPrefs.SetWasPartCollected(_carPointNumber, true);
        Destroy(gameObject);
    }
}
