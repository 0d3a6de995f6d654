    /// <summary>
    /// A stage logic that keeps the Sim passed to init and reports an empty mission description.
    /// </summary>
    public class TileWin:IStageLogic
    {
        private Sim sim;

        public TileWin()
        { }

        public void init(Sim sim)
        {
            this.sim = sim;
        }

        public string getMissionDescription()
        {
            return string.Empty;
        }
    }
