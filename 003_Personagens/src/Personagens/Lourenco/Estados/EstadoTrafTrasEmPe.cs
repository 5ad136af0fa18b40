/*
 * Defines an attack state for Lourenco in which the character starts facing corrected, cannot be
 * controlled, and gains 10 Gana. Each frame it advances physics, plays a sound on one configured
 * frame, and hands control to "Gingando" when the animation ends. Its cancel window and sound
 * frame come from the Lourenco constant table.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.Engine.ManuseioAnimacao;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoTrafTrasEmPe : EstadoPersonagem
    {
        /// <summary>
        /// These properties read the constant table on every access, so the state keeps no copy of
        /// the values.
        /// </summary>
        private int PrimeiroFrameCancel { get { return New.Constantes.Lourenco.Int("TrafTrasEmPe.PrimeiroFrameCancel"); } }
        private int UltimoFrameCancel { get { return New.Constantes.Lourenco.Int("TrafTrasEmPe.UltimoFrameCancel"); } }
        private int FrameSom { get { return New.Constantes.Lourenco.Int("TrafTrasEmPe.FrameSom"); } }

        public override bool DeAtaque { get { return true; } }

        public EstadoTrafTrasEmPe(Personagem personagem) : base("TrafTrasEmPe", "BotaoTras", personagem)
        {
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
                   {
                           new FalaEstado("034", 2),
                           new FalaEstado("035", 2),
                           new FalaEstado("036", 2),
                           new FalaEstado("037", 2),
                           new FalaEstado("041", 2),
                           new FalaEstado("044", 2),
                           new FalaEstado("057", 2),
                   };
        }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. With a first frame of 5 and a last frame of 10, only
            // frames 6 to 9 can be cancelled.
            return frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;
        }

        protected override System.Collections.Generic.ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // A new list of follow-up action ids is built on each call.
            var ids = new List<string>();
            ids.Add("Especial2EmPe");
            ids.Add("Especial1EmPe");
            ids.Add("PrepararDashTras");
            ids.Add("PrepararDashFrente");
            ids.Add("TrafBaixoEmPe");
            ids.Add("TrafCimaEmPe");
            ids.Add("TrafFrenteEmPe");
            ids.Add("TrafEmPe");
            return ids;
        }

        protected override void OnInicializar()
        {
            this.CorrigirLado(false);
            this.personagem.EstaControlavel = false;

            // Gana is raised here with no upper clamp.
            this.personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // The test is for equality, so the sound plays only on the Update call that receives
            // exactly that frame number.
            if (frameAtual == this.FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();

            // When the animation ends, the state switches to "Gingando". Until then the character
            // stays uncontrollable.
            if (this.AnimacaoChegouAoFim())
                this.personagem.ControladorEstados.TrocarEstado("Gingando");
        }
    }
}
