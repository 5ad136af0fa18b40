using System.Collections.Generic;
using Zalvovo.Engine;

using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    /// <summary>
    /// State for the first hit of the first standing special. It counts as an attack and a special,
    /// with free cancels. On entry it zeroes physics, removes control, spawns a spark behind the
    /// character and plays a sound. On a configured frame it plays a second sound, and it returns
    /// to "Gingando" when the animation ends. Within a cancel window, the only follow-up is the
    /// second hit, and hitting a body plays a voice line.
    /// </summary>
    public class EstadoEspecial1EmPeHit1 : EstadoPersonagem
    {
        /// <summary>
        /// A single FalaEstado instance is kept and reused for every body hit of this state.
        /// </summary>
        private readonly FalaEstado fala = new FalaEstado("028", 4);
        public EstadoEspecial1EmPeHit1(Personagem personagem)
            : base("Especial1EmPeHit1", "XEspecial01Hit1", personagem)
        {
            this.Especial = true;
            // With free cancels, a cancel from this state needs no gana, and actions that check
            // this flag report the cancel as not spent.
            this.CancelamentoGratis = true;
        }

        private int FrameSom => Constantes.LucyB.Int("Especial1EmPeHit1.FrameSom");

        private int PrimeiroFrameCancel => Constantes.LucyB.Int("Especial1EmPeHit1.PrimeiroFrameCancel");

        private int UltimoFrameCancel => Constantes.LucyB.Int("Especial1EmPeHit1.UltimoFrameCancel");
        
        public override bool DeAtaque => true;
        
        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. With 5 and 10 as the configured values, frames 6 through
            // 9 allow a cancel.
            return frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            // "Especial1EmPeHit2" is the only action listed, so the chain can only continue into
            // the second hit.
            return new List<string>
			{
				"Especial1EmPeHit2"
			};
        }
        
        protected override void OnInicializar()
        {
            this.CorrigirLado(false);
            this.personagem.EstaControlavel = false;
            this.personagem.AplicarFisica(0, 0, 0, 0, 0, 0);

            this.telaLuta.InserirSpark(new Zalvovo.TrafMinimal.Sparks.Especial(this.personagem), PosicaoNaCamada.Tras);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();
        }
        
        public override void Update(int frameAtual)
        {            
            // The sound is compared against the frame number before physics runs, so it plays on
            // exactly the configured frame.
            if (frameAtual == this.FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            this.personagem.AtualizarFisica();
            
            if (this.AnimacaoChegouAoFim())
            {
                this.personagem.ControladorEstados.TrocarEstado("Gingando", 1);
            }
        }

        /// <summary>
        /// Called when this state's attack hits a body, and it only plays the stored voice line.
        /// </summary>
        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            this.personagem.ControladorFalas.ReproduzirFala(this.fala);
        }
    }
}
