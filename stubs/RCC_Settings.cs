// Stand-in for the car controller asset's settings: one shared instance, kept across scene loads,
// with the two steering flags that src/ sets.
public class RCC_Settings {
    public static readonly RCC_Settings instance = new RCC_Settings();

    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}
