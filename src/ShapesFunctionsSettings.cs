/*
 * Holds the user options for the shape functions: each one is a plain get/set property over a
 * private field, and the constructor gives every option its starting value.
 */
namespace Veldato
{
    class ShapesFunctionsSettings
    {
        /// <summary>
        /// The horizontal and vertical handles share one enum type; the defaults pair horizontal
        /// handles with Left or Middle and vertical handles with Top or Middle.
        /// </summary>
        private HandleValues swapPositionHandleHorizontal;
        private HandleValues swapPositionHandleVertical;
        private HandleValues increaseSpaceHandleHorizontal;
        private HandleValues increaseSpaceHandleVertical;
        private RoundedCornersLevelValues roundedCornersLevel;
        private bool increaseMarginTop;
        private bool increaseMarginBottom;
        private bool increaseMarginLeft;
        private bool increaseMarginRight;
        private bool keepVeldatoTab;

        public HandleValues SwapPositionHandleHorizontal
        {
            get { return swapPositionHandleHorizontal; }
            set { swapPositionHandleHorizontal = value; }
        }

        public HandleValues SwapPositionHandleVertical
        {
            get { return swapPositionHandleVertical; }
            set { swapPositionHandleVertical = value; }
        }

        public RoundedCornersLevelValues RoundedCornersLevel
        {
            get { return roundedCornersLevel; }
            set { roundedCornersLevel = value; }
        }

        public bool IncreaseMarginTop
        {
            get { return increaseMarginTop; }
            set { increaseMarginTop = value; }
        }

        public bool IncreaseMarginBottom
        {
            get { return increaseMarginBottom; }
            set { increaseMarginBottom = value; }
        }

        public bool IncreaseMarginLeft
        {
            get { return increaseMarginLeft; }
            set { increaseMarginLeft = value; }
        }

        public bool IncreaseMarginRight
        {
            get { return increaseMarginRight; }
            set { increaseMarginRight = value; }
        }

        public HandleValues IncreaseSpaceHandleHorizontal
        {
            get { return increaseSpaceHandleHorizontal; }
            set { increaseSpaceHandleHorizontal = value; }
        }

        public HandleValues IncreaseSpaceHandleVertical
        {
            get { return increaseSpaceHandleVertical; }
            set { increaseSpaceHandleVertical = value; }
        }

        public bool KeepVeldatoTab
        {
            get { return keepVeldatoTab; }
            set { keepVeldatoTab = value; }
        }

        /// <summary>
        /// Without these assignments every enum field would start at its zero member (Top, High)
        /// and every flag at false, so the constructor sets Middle swap handles, Top and Left
        /// spacing handles, a Medium corner level, and all four margin flags plus the tab flag to
        /// true.
        /// </summary>
        public ShapesFunctionsSettings()
        {
            // We default values for the different settings
            SwapPositionHandleHorizontal = HandleValues.Middle;
            SwapPositionHandleVertical = HandleValues.Middle;
            IncreaseSpaceHandleVertical = HandleValues.Top;
            IncreaseSpaceHandleHorizontal = HandleValues.Left;
            RoundedCornersLevel = RoundedCornersLevelValues.Medium;
            IncreaseMarginTop = true;
            IncreaseMarginLeft = true;
            IncreaseMarginBottom = true;
            IncreaseMarginRight = true;
            KeepVeldatoTab = true;
        }

        /// <summary>
        /// Members take implicit values 0 to 4 in declaration order, so Top is also what an unset
        /// HandleValues holds; inserting or reordering members shifts those numbers.
        /// </summary>
        public enum HandleValues
        {
            Top,
            Left,
            Middle,
            Bottom, 
            Right
        }

        /// <summary>
        /// Implicit values run High = 0, Medium = 1, Low = 2.
        /// </summary>
        public enum RoundedCornersLevelValues
        {
            High,
            Medium,
            Low
        }
    }
}
