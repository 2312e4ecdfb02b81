namespace Library.BLL
{
    /// <summary>The lines of a sample bill (样品), in Session["SessionSampleCar"].</summary>
    public class SampleCar : PriceCar
    {
        public SampleCar() : base("SessionSampleCar", false) { }
    }
}
