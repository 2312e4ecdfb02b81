using Library.DAL;

namespace Library.BLL
{
    public class S_HumanBus
    {
        /// <summary>The person's name, or "" when there is no such person.</summary>
        public string GetHumanName(int humanId)
        {
            object name = DbHelperMySQL.GetSingle("select SH_HumanName from S_Human where SH_HumanID=@id", "@id", humanId);
            return name == null ? "" : name.ToString();
        }
    }
}
