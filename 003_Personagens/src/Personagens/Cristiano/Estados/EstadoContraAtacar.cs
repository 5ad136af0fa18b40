/*
 * Counter-attack state. On entry it calls CorrigirLado(false), locks control, takes 100 from Gana
 * and sets ExecutouContraAtaque. Each frame it plays a swing sound on the configured frame,
 * advances physics, and returns to Gingando when the animation ends. DeAtaque is true, so code
 * that inspects the current state treats this one as an attack.
 */
using System.Collections.Generic;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Som;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoContraAtacar : EstadoPersonagem
    {
        public EstadoContraAtacar(Personagem personagem) : base("ContraAtacar", "Defesa04ContraAtaque", personagem)
        {
            
        }

        /// <summary>
        /// Read from the Cristiano constants on every access rather than cached, so the value used
        /// is whatever the constants hold on that frame.
        /// </summary>
        private int FrameSom
        {
            get { return New.Constantes.Cristiano.Int("ContraAtacar.FrameSom"); }
        }

        public override bool DeAtaque
        {
            get { return true; }
        }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>
                {
                    new FalaEstado("AFASTE-SE1", 4),
                    new FalaEstado("RA16", 4)
                };
        }

        protected override void OnInicializar()
        {
            CorrigirLado(false);
            personagem.EstaControlavel = false;
            // This state only subtracts; no Gana check happens here.
            personagem.Gana -= 100;
            personagem.ExecutouContraAtaque = true;
        }

        public override void Update(int frameAtual)
        {
            // Exact match, so the sound plays only on the Update whose frameAtual equals FrameSom.
            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 1").Play();
            }

            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim())
            {
                personagem.ControladorEstados.TrocarEstado("Gingando");
            }
        }
    }
}
